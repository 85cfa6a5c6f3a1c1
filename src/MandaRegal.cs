/*
 * Plays a reward sound, hands the reward over through GestorDead.Entrega, then deactivates its own
 * GameObject.
 */
using UnityEngine;
using UnityEngine.AI;

public class MandaRegal : MonoBehaviour
{
	public GestorDead	miDead;
	public  AudioSource mievent;
	public AudioClip tachan;
	public void Activaremio()
    {
		mievent.PlayOneShot(tachan, 1);
			miDead.Entrega();
			gameObject.SetActive(false);
    }
    

}
