/*
 * Moves its object forward every frame and lays pooled scenery ahead of it. Coloca spawns
 * escenario[0] at miPos and then moves miPos on by separacion, so after each call miPos holds the
 * next spawn point. Update calls Coloca again once the object is closer to that point than
 * distanciaEntremiPos.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class MoveDeco : MonoBehaviour 
{
	Camera			miCam;

	public float	velocidad;
	Vector3			miPos;
	Transform		miTransform;
	public int		separacion;
	public float	distanciaEntremiPos; 
	public GameObject[]	escenario;
	public Vector3		dondeEscenario;
	public Vector3		dondeRotacion;
	

	void Awake()
	{
		miTransform		= GetComponent<Transform>();
		miCam			= GetComponent<Camera>();
		miPos			= miTransform.position;
		Coloca();
	}
	void OnEnable()
	{
		GestorCosas.EnPausa	+= Pausado;
		GestorCosas.Jugando	+= Jugando;
	}
	void OnDisable()
	{
		GestorCosas.EnPausa	-= Pausado;
		GestorCosas.Jugando	-= Jugando;
	}

	void Pausado()
	{
	}
	void Jugando()
	{
	}
	#region Private

	void Coloca()
	{
		// x and y are pinned, so only z tracks progress, but the distance checks are full 3D and
		// include these offsets.
		miPos.x=-12;
		miPos.y=-234;
		
		var objeto =PoolManager.Spawn(escenario[0], miPos,  Quaternion.Euler(-90, 240, -60));
		// With a start z of 0 and separacion 50, a piece spawns at z 0 and the next distance check
		// targets z 50.
		miPos.z = miPos.z + separacion;
		  //	está en la carretera
		objeto.gameObject.layer = 12;
		Debug.Log("mi pos "+miPos.z+" y mi trans es "+miTransform.position.z);

		float distancia =Vector3.Distance(miTransform.position,miPos);
		Debug.Log("Para empezar  Resultado es "  +distancia);
		Debug.Break();

	}

	#endregion
	// Update is called once per frame
	void Update () 
	{
		//	vemos las pos x2 y 3z
		if(Input.GetKeyDown(KeyCode.P))
			Debug.Log("mi pos "+miPos+" y mi trans es "+transform.position.z);
			   
		miTransform.position = miTransform.position + Vector3.forward * velocidad; 
		float distancia =Vector3.Distance(miTransform.position,miPos);
		Debug.Log(" up date Resultado es "  +distancia);
		if(distancia < distanciaEntremiPos)
		{
			Debug.Log("update Se Completa el ciclo"+ distanciaEntremiPos);
			Coloca();
		}	
	}
}
