/*
 * On start, seeds first-run PlayerPrefs defaults. Its two button methods each set a quality level,
 * a frame rate and a matching "Sombras" value, then load the "Juego" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Cargar : MonoBehaviour 
{
	int primeravez;

	void Start () 
	{
		// GetInt returns 0 for a missing key, so 0 here means the game has never run on this
		// device.
		primeravez = PlayerPrefs.GetInt("GuardaPrimer");
		if (primeravez == 0) 
		{
			primeravez = 1;
			PlayerPrefs.SetInt("GuardaPrimer",1); 
			// Este es el primer pj de todos
			PlayerPrefs.SetInt("PlayerActual",2);

			// Desbloquear al principio
			PlayerPrefs.SetInt ("EnderLol",1);   
		} 
	}

	void CargaCambia()
	{		
		SceneManager.LoadScene("Juego");
	}

	public void setHD()
	{
		QualitySettings.SetQualityLevel(1);
		Application.targetFrameRate = 60;
		PlayerPrefs.SetInt("Sombras", 60);
		CargaCambia();
	}
	public void setSD()
	{
		QualitySettings.SetQualityLevel(0);
		Application.targetFrameRate = 30;
		PlayerPrefs.SetInt("Sombras", 30);
		CargaCambia();
	}
}
