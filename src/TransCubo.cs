/*
 * Half a second after being enabled, eases its object toward end, then deactivates it three
 * seconds after arriving. A pause event stops the move, and a play event restarts it, including
 * the half-second wait.
 */
using System.Collections;
using UnityEngine;

public class TransCubo : MonoBehaviour 
{
	public Transform ini;
	public Transform end;
	public float speed;
	public bool BajoRecto;
	void OnEnable()
	{
		if(!BajoRecto)
		transform.position = ini.position;
		StartCoroutine(MoveTo(end));

		GestorCosas.EnPausa		+= Pausado;
		GestorCosas.Jugando		+= Jugando;
	}
	void OnDisable()
	{
		GestorCosas.EnPausa		-= Pausado;
		GestorCosas.Jugando		-= Jugando;
		StopAllCoroutines();
	}

	void Pausado()
	{
		StopAllCoroutines();
	}
	void Jugando()
	{
		StartCoroutine(MoveTo(end));
	}

	IEnumerator MoveTo(Transform destino )
	{
		yield return new WaitForSeconds(0.5f);

		while(Vector3.Distance(transform.position, destino.position) > 0.15f) 
		{
			// Each frame covers speed*deltaTime of the remaining gap, for example 4% at speed 2
			// and 0.02 s. The object slows near end and stops once within 0.15.
			transform.position = Vector3.LerpUnclamped
			(transform.position, destino.position, speed * Time.deltaTime);
			yield return null;
		}
		yield return new WaitForSeconds(3f); 
		
		gameObject.SetActive(false);
		Debug.Log("Esto es llamado");
	}

	
}
