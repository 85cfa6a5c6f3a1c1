/*
 * Gives the rigidbody one random spin at start, at most tumble radians per second.
 */
using UnityEngine;

public class RandomRotator : MonoBehaviour 
{
	public float	tumble;
	public			Rigidbody miBody;
	
	void Start () 
	{
	miBody.angularVelocity = Random.insideUnitSphere * tumble;		
	}
}
