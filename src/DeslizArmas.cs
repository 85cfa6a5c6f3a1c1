/*
 * Runs a swipeable weapon picker with three timed weapons. Start sets up SwipeControl with one
 * step per entry in obj. Each frame, Update works out how long each weapon timer has left, slides
 * the obj transforms by the smoothed swipe value, and has checkWP show the countdown or the ad
 * button for the current index. Expiry times are kept in PlayerPrefs through WriteTimestamp and
 * ReadTimestamp, and OnEnable reads them back. The button handlers SoloCoge, EligeWP and MasArma
 * write the Tipo flags or new expiry times, then reload the Juego scene.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.Advertisements;


public class DeslizArmas : MonoBehaviour
{
	System.DateTime TimerArma1;
	System.DateTime TimerArma2;
	System.DateTime TimerArma3;
	public Text Name,SwName;
	public Text wpInfo;
	string suName;
	public Text Cuanto;
	public Transform[] obj=new Transform[0];
	public SwipeControl swipeCtrl;
	public float maxXPos=115;
	public float minXPos;
	private float xDist;
	public float swipeSmoothFactor=1;
	public GameObject ButtonSi,ButtonAd;
	TimeSpan quTipo1,quTipo2,quTipo3;
	public Text infoText;

	private void OnEnable()
	{
		wpInfo.text=Language.Get("INFOWP");
		// A missing key falls back to the current time, so a weapon that was never bought starts
		// with zero time left and shows the ad button.
		TimerArma1=ReadTimestamp("TimerAmar1",UnbiasedTime.Instance.Now());
		TimerArma2=ReadTimestamp("TimerAmar2",UnbiasedTime.Instance.Now());
		TimerArma3=ReadTimestamp("TimerAmar3",UnbiasedTime.Instance.Now());
		if(quTipo1.Seconds<=0)
		{
			PlayerPrefs.SetInt("Tipo1",0);
		}
	}
	// Start is called before the first frame update
	private void Start()
	{
		xDist = maxXPos - minXPos;
		if(!swipeCtrl)
		{
			swipeCtrl=gameObject.AddComponent<SwipeControl>();
		}
		swipeCtrl.skipAutoSetup=true;
		swipeCtrl.clickEdgeToSwitch=false;
		swipeCtrl.SetMouseRect(new Rect(0,0,Screen.width,Screen.height));
		// Indices run from 0 to obj.Length-1, and the picker opens on the last one. obj needs two
		// or more entries, because maxValue is used as a divisor below.
		swipeCtrl.maxValue=obj.Length-1;
		swipeCtrl.currentValue=swipeCtrl.maxValue;
		// For example, a screen 1080 wide with maxValue 3 gives 1080/3/0.5 = 720.
		swipeCtrl.partWidth=Screen.width/swipeCtrl.maxValue/0.5f;
		swipeCtrl.Setup();
		// Scales index steps so that moving from 0 to maxValue covers exactly xDist.
		swipeSmoothFactor=1f/swipeCtrl.maxValue;
	}

	private void Update()
	{
		// These spans turn negative once a weapon's expiry time has passed.
		quTipo1=TimerArma1 - UnbiasedTime.Instance.Now();
		quTipo2=TimerArma2 - UnbiasedTime.Instance.Now();
		quTipo3=TimerArma3 - UnbiasedTime.Instance.Now();
		for(int i=0;i<obj.Length;i++)
		{
			// x is minXPos plus (i - smoothValue) times xDist/maxValue. With minXPos 0, maxXPos
			// 115, three entries and smoothValue 2, items 2, 1 and 0 sit at 0, -57.5 and -115. y
			// is 1 for the centred item and drops to 0.5 at half a step or more away.
			obj[i].position=new Vector2(minXPos+i*(xDist*swipeSmoothFactor)-swipeCtrl.smoothValue*swipeSmoothFactor*xDist,1*(1-Mathf.Clamp(Mathf.Abs(i-swipeCtrl.smoothValue),0,0.5f)));
		}
		checkWP(swipeCtrl.currentValue);
		Name.text=obj[swipeCtrl.currentValue].name;
		suName=obj[swipeCtrl.currentValue].name;
		SwName.text=suName;
	}
	void checkWP(int cual)
	{
		string quWp="Tipo"+cual;
		int i= PlayerPrefs.GetInt(quWp);
		switch(cual)
		{
			case 1:
			// A positive span means the weapon is still paid for, so its countdown and the select
			// button are shown. Hours is only the 0–23 part of the span, so whole days are not
			// displayed.
			if(quTipo1.TotalSeconds>0)
			{
				Cuanto.text=string.Format("{0}:{1:D2}:{2:D2}",quTipo1.Hours,quTipo1.Minutes,quTipo1.Seconds);
				Name.text=suName;
				ButtonSi.SetActive(true);
				ButtonAd.SetActive(false);
			}
			else
			{
				Cuanto.text=string.Empty;
				ButtonAd.SetActive(true);
				ButtonSi.SetActive(false);
			}
			break;
			case 2:
			if(quTipo2.TotalSeconds>0)
			{
				Cuanto.text=string.Format("{0}:{1:D2}:{2:D2}",quTipo2.Hours,quTipo2.Minutes,quTipo2.Seconds);
				Name.text=suName;
				ButtonSi.SetActive(true);
				ButtonAd.SetActive(false);
			}
			else
			{
				Cuanto.text=string.Empty;
				ButtonAd.SetActive(true);
				ButtonSi.SetActive(false);
			}
			break;
			case 3:
			if(quTipo3.TotalSeconds>0)
			{
				Cuanto.text=string.Format("{0}:{1:D2}:{2:D2}",quTipo3.Hours,quTipo3.Minutes,quTipo3.Seconds);
				Name.text=suName;
				ButtonSi.SetActive(true);
				ButtonAd.SetActive(false);
			}
			else
			{
				Cuanto.text=string.Empty;
				ButtonAd.SetActive(true);
				ButtonSi.SetActive(false);
			}
			break;
			// Index 0 and any index without a timer have no countdown and can always be selected.
			default:
			Cuanto.text=string.Empty;
				Name.text=suName;
				ButtonSi.SetActive(true);
				ButtonAd.SetActive(false);
			break;
		}
		Name.text=suName;
	}
	/// <summary>
	/// Clears all three flags, then raises only the flag for the current index, leaving the timers
	/// untouched. Index 0 leaves every flag at 0.
	/// </summary>
	public void SoloCoge()
	{
		PlayerPrefs.SetInt("Tipo1",0);
		PlayerPrefs.SetInt("Tipo2",0);
		PlayerPrefs.SetInt("Tipo3",0);
		string quWp="Tipo"+swipeCtrl.currentValue;
		switch(swipeCtrl.currentValue)
		{
			case 0:
			PlayerPrefs.SetInt("Tipo1",0);
			break;
			case 1:
			PlayerPrefs.SetInt("Tipo1",1);
			break;
			case 2:
			PlayerPrefs.SetInt("Tipo2",1);
			break;
			case 3:
			PlayerPrefs.SetInt("Tipo3",1);
			break;
		}
		SceneManager.LoadScene("Juego");
	}
	/// <summary>
	/// Works like SoloCoge, but also sets an expiry two hours from now and saves it under the
	/// TimerAmar key for the selected index.
	/// </summary>
	public void EligeWP()
	{
		PlayerPrefs.SetInt("Tipo1",0);
		PlayerPrefs.SetInt("Tipo2",0);
		PlayerPrefs.SetInt("Tipo3",0);
		string quWp="Tipo"+swipeCtrl.currentValue;
		switch(swipeCtrl.currentValue)
		{
			case 0:
			PlayerPrefs.SetInt("Tipo1",0);
			break;
			case 1:
			TimerArma1=UnbiasedTime.Instance.Now().AddHours(2);
			WriteTimestamp("TimerAmar1",TimerArma1);
			PlayerPrefs.SetInt("Tipo1",1);
			break;
			case 2:
			TimerArma1=UnbiasedTime.Instance.Now().AddHours(2);
			WriteTimestamp("TimerAmar2",TimerArma1);
			PlayerPrefs.SetInt("Tipo2",1);
			break;
			case 3:
			TimerArma1=UnbiasedTime.Instance.Now().AddHours(2);
			WriteTimestamp("TimerAmar3",TimerArma1);
			PlayerPrefs.SetInt("Tipo3",1);
			break;
		}

		SceneManager.LoadScene("Juego");
	}
	/// <summary>
	/// The caller supplies the PlayerPrefs key, and the expiry saved under it is one day from now.
	/// </summary>
	public void MasArma(string queArma)
	{
		TimerArma1=UnbiasedTime.Instance.Now().AddDays(1);
		WriteTimestamp(queArma,TimerArma1);
		SceneManager.LoadScene("Juego");
	}
	void WriteTimestamp(string key, DateTime time) 
	{
  		// ToBinary keeps the DateTime Kind along with the ticks, and the result is stored as a
  		// decimal string.
  		PlayerPrefs.SetString(key, time.ToBinary().ToString());
	}

	System.DateTime ReadTimestamp(string key, System.DateTime defaultValue) 
	{
		// A missing key reads as "0", which returns defaultValue. A stored string that is not
		// numeric makes Convert.ToInt64 throw.
		long temp = Convert.ToInt64(PlayerPrefs.GetString(key, "0"));
		if (temp == 0) 
		{
			return defaultValue;
		}
		return DateTime.FromBinary(temp);
	}
}
