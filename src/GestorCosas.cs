/*
 * Drives the menu and the game flow around a static Estados value that other scripts read through
 * EsEstado and the Es properties. Awake reads PlayerPrefs for first-run setup and the chosen
 * character. Start instantiates that prefab, or a random unlocked one, stores its transform in the
 * static miBoss, keeps its ControlHero disabled, and enters Menude. Estadeando toggles the UI for
 * each state and then raises that state's static event. Button handlers switch panels or start
 * play. Update maps Escape to the exit card, pause and resume, or a reload after death, and the
 * usamenu flag, reset by CambiMn, spaces out repeated presses.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using UnityEngine.Advertisements;

public class GestorCosas : MonoBehaviour {
	int PlayerNow;
	GameObject SelecPlayer;
	ControlHero MueveLocos;
	public Image Logo;
	public Animation LogoOut;
	public GameObject[] miPlayer=new GameObject[0];
	public static Transform miBoss;
	public List<GameObject> locktienda=new List<GameObject>();
	public Text logintx;
	public GameObject Manita;
	public Invocando TiraLocos;
	public Canvas MenuPlay;
	public Canvas MenuSPj;
	public GameObject MenuWP;
	public GameObject menulg;
	public Canvas MenuSett;
	public GameObject ActivaParti;
	public GameObject Flash;
	public GameObject CompraPj;
	public GameObject CompraAm;
	public GameObject TocaStart;
	public GameObject EligePj;
	public GameObject BloqueCompr;
	public GameObject Todopj;
	public GameObject BloqueWeapo;
	public GameObject MainCamera;
	public GameObject MenuDead;
	int partidas;
	public AudioSource miAudio;
	public AudioClip aPlay;
	public GameObject bSlot;
	public bool decompraS;
	public GameObject gmas;
	public GestorDatos miMAster;
	public static int powerup;
	bool jugado;
	int primeravez;
	public GameObject CarteExit;

	bool usamenu;
	public GameObject elRegal;
	public OneSigSt miOne;
	public GameObject tutorial;
	int usado;
	int randomizado;
	public int RandomCoge;
	GameObject sorteo;
	public GameObject bckgCompraPj;
	public Text txCompraPj;
	public GameObject bckgAvisoSet;
	public Text txRestoSet;
	#region MAQUINA DE ESTADOS

	public enum Estados
	{
		Jugando,
		EnPausa,
		Menude,
		Morir,
		Continuar
	}
	/// <summary>
	/// This field is static, so it persists across scene reloads, and Start sets it back to Menude
	/// each time.
	/// </summary>
	public static Estados estado= Estados.Menude;
	public static void CambiaEstado(Estados nestado)
	{
		if(estado!=nestado)
			estado=nestado;
	}
	public static bool EsEstado(Estados nestado)
	{
		if(estado==nestado)
		return true;
	return false;		
	}
	public static bool EsJugando
	{
		get
		{
			return EsEstado(Estados.Jugando);
		}
	}
	public static bool EsPausado
	{
		get
		{
			return EsEstado(Estados.EnPausa);
		}
	}
	public static bool EsMenu
	{
		get
		{
			return EsEstado(Estados.Menude);
		}
	}

	public delegate void EstadoActual();
	/// <summary>
	/// Estadeando raises each one only when it has a subscriber.
	/// </summary>
	public static event EstadoActual Moris,Jugando,EnPausa,Continuar,Menude;
	public void ActAvisoPj(bool oestado)
	{
		bckgCompraPj.SetActive(oestado);
		txCompraPj.enabled=oestado;
	}
	public void ActAvisoSet(bool oestado)
	{
		bckgAvisoSet.SetActive(oestado);
		txRestoSet.enabled=oestado;
	}

	#endregion

	// Use this for initialization

	void Awake() 
	{
		Debug.Log("Nivel de calidad :"+QualitySettings.GetQualityLevel());
		usado=PlayerPrefs.GetInt("TutoIntro");
		if(usado==1)
		{
			tutorial.SetActive(false);
		}
		tutorial.SetActive(false);
		primeravez=PlayerPrefs.GetInt("GuardaPrimer");
		usamenu=true;
		// GuardaPrimer reads 0 on a first run. The code records that the first run happened, makes
		// character index 2 current, and sets the EnderLol flag to 1.
		if(primeravez==0)
		{
			primeravez=1;
			PlayerPrefs.SetInt("GuardaPrimer",1);
			PlayerNow=2;
			PlayerPrefs.SetInt("PlayerActual",2);
			PlayerPrefs.SetInt("EnderLol",1);
		}
		else
		{
		partidas=PlayerPrefs.GetInt("Partidas");
		PlayerNow=PlayerPrefs.GetInt("PlayerActual");
		}
		// PlayerActual has to be a valid index into miPlayer.
		SelecPlayer=miPlayer[PlayerNow];
		randomizado=PlayerPrefs.GetInt("Randomiza");
		if(randomizado==1)
		{
			Sortea();
			SelecPlayer=sorteo;
		}
	}

	/// <summary>
	/// Collects every prefab whose PlayerPrefs key, named after the prefab, equals 1, then returns
	/// one chosen uniformly. Random.Range with int arguments excludes its upper bound, so three
	/// candidates give an index from 0 to 2. With none unlocked it falls back to miPlayer[11],
	/// which needs twelve or more entries. locktienda is not cleared between calls, so the calls
	/// from Awake and Start both append to it.
	/// </summary>
	GameObject Sortea()
	{
	foreach(GameObject miCompi in miPlayer)
		{
			int locked= PlayerPrefs.GetInt(miCompi.name);
			if(locked==1)
			{
				locktienda.Add(miCompi.gameObject);
			}
		}
		
		if(locktienda.Count==0)
		{
			locktienda.Add(miPlayer[11]);
		}
		
		RandomCoge=UnityEngine.Random.Range(0,locktienda.Count);
		sorteo=locktienda[RandomCoge];
		return sorteo;
	}

	public void SacaLg()
	{
		menulg.SetActive(true);
		MenuSett.enabled=false;
	}
	public void QuitaLg()
	{
		menulg.SetActive(false);
		MenuSett.enabled=true;
	}
	/// <summary>
	/// Reloads the scene after switching language, so the UI texts are built again in the new
	/// language.
	/// </summary>
	public void CmbLg(string Lang)
	{
		Language.SwitchLanguage(Lang);
		SceneManager.LoadScene("Juego");
	}

	void Start () 
	{
		Logo.enabled=true;
		if(randomizado==1)
		{
			Sortea();
			SelecPlayer=sorteo;
			// From here on SelecPlayer refers to the scene instance, not the prefab.
			SelecPlayer=Instantiate(sorteo);
		}
		else
		{
		SelecPlayer=Instantiate(miPlayer[PlayerNow]);
		}
		MueveLocos=	SelecPlayer.GetComponent<ControlHero>();
		miBoss=	SelecPlayer.GetComponent<Transform>();
		if(miBoss==null)
		{
			miBoss=this.gameObject.transform;
		}

		// The hero stays still until the Jugando state enables its ControlHero.
		MueveLocos.enabled=false;
		CambiaEstado(Estados.Menude);
		estado=Estados.Menude;
		Estadeando(estado);
		MenuSPj.enabled=false;
	}

	public void Muerto()
	{
		MenuDead.SetActive(true);
	}
	/// <summary>
	/// Shows the flash and brings the logo to full alpha over 0.5 s, waits 0.8 s, fades it out over
	/// 1 s, and enables the play menu on the next frame.
	/// </summary>
	IEnumerator FadeOutLevelLabel()
	{
		Flash.SetActive(true);
		Logo.CrossFadeAlpha(1, 0.5f, false);
		yield return new WaitForSeconds(0.8f);
		Logo.CrossFadeAlpha(0f, 1f ,false);
		yield return null;
		MenuPlay.enabled=true;
	}

	/// <summary>
	/// Each case updates the static state and the UI before raising its event. Continuar runs
	/// Continuendo, which calls Estadeando with Jugando, so the Jugando event fires before
	/// Continuar.
	/// </summary>
	public void Estadeando(Estados que)
	{
		switch(que)
		{
			case Estados.Menude:
				PlayerPrefs.SetInt("Sigue",0);
				CambiaEstado(Estados.Menude);
				Logo.enabled=true;
				MenuDead.SetActive(false);
				TiraLocos.enabled=false;
				StartCoroutine(FadeOutLevelLabel());
				Manita.SetActive(true);
				Menude?.Invoke();
			break;
			case Estados.Jugando:
				CambiaEstado(Estados.Jugando);
				CarteExit.SetActive(false);
				MenuPlay.enabled=true;
				LogoOut.enabled=true;
				Manita.SetActive(false);
				CompraPj.SetActive(false);
				gmas.SetActive(false);
				CompraAm.SetActive(false);
				bSlot.SetActive(false);
				TiraLocos.enabled=true;
				MueveLocos.enabled=true;
				
				Jugando?.Invoke();
			break;
			case Estados.Continuar:	
				Continuendo();
				Continuar?.Invoke();
			break;
			case Estados.EnPausa:
				CambiaEstado(Estados.EnPausa);
				// Subscribers run before the hero's ControlHero is disabled.
				EnPausa?.Invoke();
				MueveLocos.enabled=false;
			break;
			

			case Estados.Morir:
				MenuDead.SetActive(true);
				CambiaEstado(Estados.Morir);
				// The score is reported through GestorDatos before the Moris event fires.
				miMAster.Mandar();
				Moris?.Invoke();
				MenuPlay.enabled=true;
				miOne.SendCosas();
			break;			
		}
	}

	/// <summary>
	/// Opens the character shop with the main camera off and marks decompraS as true, and aMain
	/// clears it again.
	/// </summary>
	public void ComprasPJ()
	{
		bckgCompraPj.SetActive(false);
		txCompraPj.text=string.Empty;
		MenuSPj.enabled=true;
		MenuPlay.enabled=false;
		EligePj.SetActive(true);
		MenuSPj.enabled=true;
		gmas.SetActive(false);
		MenuWP.SetActive(false);
		BloqueCompr.SetActive(true);
		Todopj.SetActive(true);
		MainCamera.SetActive(false);
		BloqueWeapo.SetActive(false);
		decompraS=true;
	}
	public void ComprasWP()
	{
		EligePj.SetActive(false);
		MenuPlay.enabled=false;
		MenuSPj.enabled=false;
		gmas.SetActive(false);
		MenuWP.SetActive(true);
		BloqueCompr.SetActive(false);
		Todopj.SetActive(false);
		BloqueWeapo.SetActive(true);
		MainCamera.SetActive(false);
	}
	/// <summary>
	/// Hides every menu panel and the main camera.
	/// </summary>
	public void SlotsWin()
	{
		EligePj.SetActive(false);
		MenuPlay.enabled=false;
		MenuSPj.enabled=false;
		gmas.SetActive(false);
		MenuWP.SetActive(false);
		BloqueCompr.SetActive(false);
		Todopj.SetActive(false);
		BloqueWeapo.SetActive(false);
		MainCamera.SetActive(false);
	}
	public void aMain()
	{
		decompraS=false;
		SceneManager.LoadScene("Juego");
	}
	public void aSetting()
	{
		MenuSett.enabled=true;
		MenuDead.SetActive(false);
		MenuPlay.enabled=false;
		elRegal.SetActive(false);

	}
	
	/// <summary>
	/// Starts a fresh run: resets the score to 0, enters Jugando, and counts and saves one more
	/// game.
	/// </summary>
	public void NoUpdate()
	{
		MasterCore.misPtos=0;
		Flash.SetActive(false);
		TocaStart.SetActive(false);
		Manita.SetActive(false);
		miAudio.PlayOneShot(aPlay,0.6f);
		MueveLocos.enabled=true;
		ActivaParti.SetActive(false);
		Estadeando(Estados.Jugando);
		partidas++;
		PlayerPrefs.SetInt("Partidas",partidas);
	}

	/// <summary>
	/// Resumes after death without resetting the score, and still counts it as a game.
	/// </summary>
	public void Continuendo()
	{
		miAudio.PlayOneShot(aPlay,0.6f);
		MueveLocos.enabled=true;
		MenuDead.SetActive(false);
		Estadeando(Estados.Jugando);
		partidas++;
		PlayerPrefs.SetInt("Partidas",partidas);
	}


	public void Exit()
	{
		Application.Quit();
	}
	public void CancelExit()
	{
		CarteExit.SetActive(false);
	}
	IEnumerator CambiMn()
	{
		yield return new WaitForSeconds(1.4f);
		usamenu=true;
	}
	// Update is called once per frame
	void Update () 
	{
		logintx.text=GameManager.Instance.estado;
		if(Input.GetKeyDown(KeyCode.Escape)&&usamenu)
		{
			// CambiMn sets usamenu back to true 1.4 s later, which blocks repeated Escape presses
			// until then.
			StartCoroutine(CambiMn());
			if(estado==Estados.Menude)
			{
				usamenu=false;
				CarteExit.SetActive(true);
			}
			//*******   NO DEL MENU	*******
			if(estado==Estados.Jugando&&usamenu)
			{
				// Clearing usamenu here stops the EnPausa check below from resuming in the same
				// frame.
				usamenu=false;
				Estadeando(Estados.EnPausa);
			}
			if(estado==Estados.EnPausa&&usamenu)
			{
				usamenu=false;
				Estadeando(Estados.Jugando);
			}
			if(estado==Estados.Morir&&usamenu)
			{
				SceneManager.LoadScene("Juego");
			}
		}
	}

}
