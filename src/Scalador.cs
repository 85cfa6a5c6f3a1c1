/*
 * Pulses its object while enabled. Each cycle grows the scale from one to Zoom over duration,
 * holds Zoom for waittime, shrinks back over duration, and then repeats.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Scalador : MonoBehaviour 
{
	bool isScaling;
	public Vector3 Zoom;
	public float duration = 0.5F;
	public float waittime;
	Coroutine scaling;

	void OnEnable()
	{
		// Reset here because disabling mid-pulse leaves isScaling true, and the restarted
		// coroutine would then end at its first check.
		isScaling = false;	
		transform.localScale = Vector3.one;
		scaling = StartCoroutine(DoScaleThing());
	}
	void OnDisable()
	{
		if (scaling != null)
			StopCoroutine (scaling);
	}
	
	
	
public IEnumerator DoScaleThing()
	{
		while(true)
		{
			if(isScaling)
			{
				yield break;
			}
			isScaling = true;
			float startTime = Time.time; // Time when the movement started.
			while (Time.time - startTime < duration)	
			{
				// Scale object.
				float amount = (Time.time - startTime)/duration;
				// amount runs from 0 to 1; with duration 0.5, at 0.25 seconds the scale is halfway
				// from one to Zoom.
				transform.localScale = Vector3.Lerp(Vector3.one, Zoom, amount);
				yield return null;	
			}
			transform.localScale =Zoom;
			
			// Wait
			yield return new WaitForSeconds(waittime);
					// vuelta de tuerca
			startTime = Time.time; // Time when the movement started.
			while (Time.time - startTime < duration)	
			{
				float amount = (Time.time - startTime)/duration;
				transform.localScale = Vector3.Lerp(Zoom , Vector3.one, amount);
				yield return null;	
			}
			transform.localScale = Vector3.one;
			isScaling = false;
		}
	}
}	
