/*
 * Reports scores and handles sign-in through GameManager.Instance and Unity's Social API. BestTop
 * keeps its value XOR-masked with a random key, and the getter unmasks it. Mandar copies the run's
 * score into BestTop, saves it and reports it when signed in. Awake starts authentication unless
 * the Conectado flag is 1, which OnSignIn sets.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.Advertisements;

public class GestorDatos : MonoBehaviour
{
	public AudioClip UiBeepFx;
	public GameObject bgmas;


	int userCancelled;

    /// <summary>
	/// 	NO CONFUNDIR 
	/// </summary>

    #region Antihaker
    
    int key;
    int _total;
    public int BestTop
	{ 
    	// The getter that decrypts and returns
    	get{ 
      		return _total ^ key; 
    	}
 
    	// The setter that encrypts when setting it
    	set{ 
      		// A new key is drawn on every set. For example, value 10 with key 6 stores 12, and 12
      		// ^ 6 reads back as 10.
      		key = UnityEngine.Random.Range(0, int.MaxValue);
      		_total = value ^ key; 
    	}
  	}
	//Termina antiH
	#endregion
	int oldPto;
	public string StringLeader;


	#region Puntuar Leaderborard
	//Puntuar directamente


	private void Awake()
	{
		userCancelled=PlayerPrefs.GetInt("Conectado");
		if(userCancelled==0)
		{
			GameManager.Instance.Authenticate();
		}
	}
	public void Mandar()
	{
		BestTop=MasterCore.misPtos;
		PlayerPrefs.SetInt("BestTop",BestTop);
		
		#pragma warning disable CS0618 // Type or member is obsolete
		if (GameManager.Instance.Authenticated) {
			// The callback ignores whether the report succeeded.
			Social.ReportScore (BestTop, StringLeader, (bool success) => {
				return;
			});
		}
		#pragma warning restore CS0618 // Type or member is obsolete
	}
	public void OnSignIn() {
		
		#pragma warning disable CS0618 // Type or member is obsolete
		// When already signed in, this reports the score, signs out and sets Conectado to 1, which
		// makes Awake skip authentication on later launches. Otherwise it starts authentication.
		if (GameManager.Instance.Authenticated) {
			Social.ReportScore (BestTop, StringLeader, (bool success) => {
				return;
			});
            GameManager.Instance.SignOut();
			GameManager.Instance.quiereConectar=true;
			PlayerPrefs.SetInt("Conectado",1);
		} else {
			GameManager.Instance.Authenticate ();
		}
		#pragma warning restore CS0618 // Type or member is obsolete
		
	}

	public void OnAchievements() {
		GameManager.Instance.ShowAchievementsUI ();
	}

	public void OnHighScores() {
		GameManager.Instance.ShowLeaderboardUI ();
	}

	//CheckLogro
	public void CheckLogro(int cual)
	{
	}
	#endregion

}
