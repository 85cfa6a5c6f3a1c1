/*
 * Shrinks its object from full size to zero over half a second each time it is enabled.
 */
using System.Collections;
using UnityEngine;

public class Xplo1 : MonoBehaviour
{
	bool isScaling;
	float duration = 0.5F;
	Coroutine scaling;

	void OnEnable()
	{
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
			// isScaling stays true after the first shrink, so the second pass ends the coroutine
			// here; OnEnable resets it for the next run.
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
				transform.localScale = Vector3.Lerp(Vector3.one, Vector3.zero, amount);
				yield return null;	
			}
			transform.localScale = Vector3.zero;
		}
	}
}
