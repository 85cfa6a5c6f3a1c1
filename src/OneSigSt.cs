using UnityEngine;

/// <summary>
/// Sends the stored counters as push tags.
/// </summary>
public class OneSigSt : MonoBehaviour
{
	public void SendCosas()
	{
		OneSignal.SendTag("Partidas",PlayerPrefs.GetInt("Partidas").ToString());
		OneSignal.SendTag("Piedras",PlayerPrefs.GetInt("Piedras").ToString());
		OneSignal.SendTag("BestTop",PlayerPrefs.GetInt("BestTop").ToString());
	}
}
