/*
 * Turns to face GestorCosas.miBoss when enabled, then spins at x, y and z degrees per second.
 */
using UnityEngine;

public class SoloRotar : MonoBehaviour 
{
	public float x, y, z;

	void OnEnable()
	{
		transform.LookAt(GestorCosas.miBoss);
	}
	void Update ()
	{ 
		transform.Rotate(x * Time.deltaTime, y * Time.deltaTime, z * Time.deltaTime); 
	}
}
