using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Texts of the game in the chosen language, stored under "Idioma"; English until one is chosen.
/// </summary>
public static class Language
{
	static readonly Dictionary<string,Dictionary<string,string>> textos=new Dictionary<string,Dictionary<string,string>>
	{
		["EN"]=new Dictionary<string,string>{["INFOWP"]="Weapons 1 to 3 are lent for a while; watch an ad to get one again."},
		["ES"]=new Dictionary<string,string>{["INFOWP"]="Las armas 1 a 3 se prestan un tiempo; mira un anuncio para tener una otra vez."},
	};

	public static string Get(string clave)
	{
		return textos[PlayerPrefs.GetString("Idioma","EN")][clave];
	}

	public static void SwitchLanguage(string idioma)
	{
		PlayerPrefs.SetString("Idioma",idioma);
	}
}
