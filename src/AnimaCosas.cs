/*
 * On entering a trigger tagged "Gema", plays the gem pop animation, increments the shared gem
 * count and saves it under "Piedras".
 */
using UnityEngine;

public class AnimaCosas : MonoBehaviour 
{
	public Animation miAnimGem;	

	void OnTriggerEnter (Collider otro ) 
	{
		if(otro.gameObject.tag == "Gema")
		{
				miAnimGem.Play("GemaPopTxt");
				++MasterCore.misDiam;
			PlayerPrefs.SetInt("Piedras",MasterCore.misDiam);
		}
		
	}
}
