using UnityEngine;
using System.Collections;


/// <summary>
/// Gem that flies to the player, then on touch flies to a final target, spawns an effect and turns
/// itself off.
/// </summary>
public class ToPlayer : MonoBehaviour {
    
    private Transform target;			// a quién persigo
	public float speed;					// velocidad hasta llegar al jugador
	public float speedTo;				// velocidad tras entrar en el jugador
	public float speedRota;
	public BoxCollider miBox;			//  el box del jugador
	public string	PartisFin;

	public AnimationCurve distanceVsSpeed;
	public Transform finaltarget;
	Coroutine persecucion;				// la persecución del jugador

	/// <summary>
	/// Resets scale, rotation and layer because pooled gems come back with old state.
	/// </summary>
	void OnEnable()
	{
		transform.localScale = Vector3.one;
		transform.rotation = Quaternion.identity;
		gameObject.layer = 11;

		// The target is cached once, so later boss changes are not followed.
		if (target == null)
            target = GestorCosas.miBoss;
		StopAllCoroutines ();
		persecucion = StartCoroutine ( MiUpdate () );
	}
	//	importante reseteo en cuanto salgo sin esta corutina
	void OnBecameInvisible()
	{
		// Stopping the chase off-screen avoids moving gems the camera cannot see; the move to the
		// final target goes on so the gem still ends.
		StopCoroutine (persecucion);
	}
	IEnumerator MiUpdate () 
	{
		//	mientras mi distancia con el jugador sea mayor a 0.01 me muevo
		while (Vector3.Distance(transform.position, target.position) > 0.01f) 
		{
				float step = speed * Time.deltaTime;	// Distance it will travel per-frame
				transform.position = Vector3.MoveTowards(transform.position, 
				target.position, step);

			// Spin rate follows the curve by distance to the player.
			transform.Rotate (Vector3.up, speedRota * Time.deltaTime 
			* distanceVsSpeed.Evaluate(Vector3.Distance(transform.position,target.position )));
			//	espera
			yield return null;
    	}
	}

	/// <summary>
	/// Touching the player stops the chase and starts the move to the final target.
	/// </summary>
	void OnTriggerEnter (Collider otro ) 
	{
		if(otro.gameObject.tag == "Player")
		{
			StopAllCoroutines ();	//	porque estoy tocando al player
			SumaGema();				//	lanzamos 
		}	
	}

	void TheEnd()
    {
	PoolManager.Spawn(PartisFin, transform.position,
	transform.rotation);
	StopAllCoroutines ();
	gameObject.SetActive(false);
    }

	void SumaGema()
    {
        StartCoroutine( ToLeft ());
    }
	/// <summary>
	/// Ends only on arrival; if finaltarget is unset this throws.
	/// </summary>
	IEnumerator ToLeft () 
	{
		while (Vector3.Distance(transform.position, finaltarget.position) > 0.01f) 
		{
			float step = speedTo * Time.deltaTime;	// Distance it will travel per-frame
			transform.position = Vector3.MoveTowards(transform.position, 
			finaltarget.position, step);
			yield return null;
    	}		
		TheEnd();
	}
}
