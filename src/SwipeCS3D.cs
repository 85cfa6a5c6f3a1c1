/*
 * Runs a swipeable carousel for choosing, buying and unlocking player characters. Each obj entry
 * is keyed in PlayerPrefs by its GameObject name, and 1 means unlocked. Update reads the key for
 * the entry under SwipeControl's currentValue, sets the cost icon and lays out every entry. The
 * button methods then act on that cached entry, and paid items go through the Purchaser found on
 * "Compras".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Text.RegularExpressions;

public class SwipeCS3D : MonoBehaviour
{
	public static SwipeCS3D instance = null;
	public Text Name;
	public Text MonedaS;
	public Image Coste;
	public Sprite Nada;
	public Sprite Comp;
	public Sprite Speci;
	public Transform[] obj = new Transform[0];
	public SwipeControl swipeCtrl;
	public float minXPos;
	public float maxXPos = 115;
	float xDist;
	public float swipeSmoothFactor = 1;

	string cogido;
	int elPj;
	int Perlas;
	bool liberado;

	public GestorCosas miGestor;
	Purchaser miPurch;
	int minePack;
	int starsPAck;
	public GameObject ominePack;
	public GameObject oStarsPack;


	void Awake()
	{
	instance = this;
	minePack = PlayerPrefs.GetInt("MinePack");
	starsPAck = PlayerPrefs.GetInt("StarsPack");
        if (minePack == 1) { ominePack.SetActive(false); } 
        if (starsPAck ==1 ) { oStarsPack.SetActive(false); }
			miPurch = GameObject.Find("Compras").GetComponent<Purchaser>();
			
		PlayerPrefs.SetInt("EnderLol", 1);
	}
	
		void Start()
	{
		miPurch = GameObject.Find("Compras").GetComponent<Purchaser>();
		xDist = maxXPos - minXPos;

		if (!swipeCtrl) swipeCtrl = gameObject.AddComponent<SwipeControl>();

		// set up swipe-control
		swipeCtrl.skipAutoSetup = true;
		swipeCtrl.clickEdgeToSwitch = false;
		swipeCtrl.SetMouseRect(new Rect(0, 0, Screen.width, Screen.height));
		// obj needs at least two entries, because maxValue is the divisor for both partWidth and
		// swipeSmoothFactor.
		swipeCtrl.maxValue = obj.Length - 1;
		swipeCtrl.currentValue = swipeCtrl.maxValue;
		swipeCtrl.startValue = Mathf.RoundToInt(swipeCtrl.maxValue * 0.5f);
		// Screen.width / maxValue is integer division and happens before the / 0.5f doubling: a
		// width of 1080 with five entries gives 1080/4 = 270, then 540.
		swipeCtrl.partWidth = (Screen.width / swipeCtrl.maxValue) / 0.5f;
		swipeCtrl.Setup();

		// settings
		swipeSmoothFactor = 1f / swipeCtrl.maxValue;
	}
    
    	void OnEnable()
    	{
    	    Perlas = PlayerPrefs.GetInt("Piedras");
			MonedaS.text = Perlas.ToString();
    	}
    
		public void Restorating()
    	{
    	    miPurch.RestorePurchases();
    	}

	// Update is called once per frame
	void Update()
	{
		// slide cover-objects
		Name.text = obj[swipeCtrl.currentValue].name;
		cogido = obj[swipeCtrl.currentValue].name;
		elPj = PlayerPrefs.GetInt(obj[swipeCtrl.currentValue].name);
		// Order matters here: "???" overrides the locked icon, and an unlocked key overrides both.
		if (elPj == 0)
		{
			Coste.sprite = Comp;
		}
		if (Name.text == "???")
		{
			Coste.sprite = Speci;
		}
		if (elPj == 1)
		{
			Coste.sprite = Nada;
		}
			   				if ( ( cogido == "MinePack"  && minePack == 1) || (cogido == "StarsPack" && starsPAck == 1) ) 
							{ this.Coste.enabled = false; } else { this.Coste.enabled = true; }
		for (var i = 0; i < obj.Length; i++)
		{
			// Simplifies to x = minXPos + (i - smoothValue) * xDist / maxValue and y = 1 - min(|i
			// - smoothValue|, 0.5), with z set to 0. With five entries, minXPos 0 and maxXPos 115,
			// entry 3 at smoothValue 2 sits at x 28.75, y 0.5, and the centred entry sits at y 1.
			obj[i].position = new Vector2(
			  minXPos + i * (xDist * swipeSmoothFactor) - swipeCtrl.smoothValue * swipeSmoothFactor * xDist,
			  1f * (1 - Mathf.Clamp((Mathf.Abs(i - swipeCtrl.smoothValue)), 0, 0.5f))
			);
		}
	}
	public void Libera(bool Este)
	{
		PlayerPrefs.SetInt(cogido, 1);
		PlayerPrefs.SetInt("PlayerActual", swipeCtrl.currentValue);
		print("el elegido es el " + swipeCtrl.currentValue);
	}
	
	
		public void LiberaPack(bool Este, string pack)
	{
   // The pack name must match exactly in lower case; any other value changes nothing.
   if (pack == "minepack")
       {
	   PlayerPrefs.SetInt("Croopir", 1);
	   PlayerPrefs.SetInt("EnderLolq", 1);
	   PlayerPrefs.SetInt("Esteve", 1);
	   ominePack.SetActive(false);

	   }
 if (pack == "starspack")
 {
		PlayerPrefs.SetInt("Hann Solo", 1);
        PlayerPrefs.SetInt("Jedi", 1);
		PlayerPrefs.SetInt("Tropperq", 1);
        PlayerPrefs.SetInt("B2D2", 1);
		PlayerPrefs.SetInt("Cap Trooper", 1);
        PlayerPrefs.SetInt("Flynn", 1);
		PlayerPrefs.SetInt("FoeDaemon", 1);
        PlayerPrefs.SetInt("Ren", 1);
	 oStarsPack.SetActive(false);
 }
	}
	
	public void Elige()
	{
		// cogido and elPj come from the last Update, so these checks act on the entry currently
		// shown.
		if (cogido == "Random")
        {
			PlayerPrefs.SetInt("Randomiza", 1);
			SceneManager.LoadScene("Juego");
			return;
		}
		if (Name.text == "???")
		{
			return;
		}
		if (elPj == 0)
		{
			// A locked entry starts a non-consumable purchase named after it.
			miconvert(cogido.Trim());
		}
		if (elPj == 1 && cogido != "MinePack" && cogido != "StarsPack")
		{
			PlayerPrefs.SetInt("Randomiza", 0);
			miGestor.Estadeando(GestorCosas.Estados.Menude);
			PlayerPrefs.SetInt("PlayerActual", swipeCtrl.currentValue);
			SceneManager.LoadScene("Juego");
		}
	}
	public void MasGemas()
	{
		miPurch.BuyConsumable();
	}
	public string miconvert(string value)
	{
		// Strips all whitespace and lower-cases the name to form the product id, so " Cap Trooper"
		// becomes "captrooper".
		value = Regex.Replace(value, @"\s+", string.Empty);
		miPurch.BuyNonConsumable(value.ToLower());
		return value;
	}
	public void SiCompra()
	{
		// Perlas is the count read in OnEnable; with fewer than 10, nothing happens.
		if (Perlas >= 10)
			{
				Perlas = Perlas - 10;
				PlayerPrefs.SetInt("Piedras", Perlas);
				PlayerPrefs.SetInt("PlayerActual", swipeCtrl.currentValue);
				PlayerPrefs.SetInt(cogido, 1);
				PlayerPrefs.SetInt("Randomiza", 0);
				SceneManager.LoadScene("Juego");
			}
	}


}
