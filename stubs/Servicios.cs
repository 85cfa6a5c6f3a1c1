// Stand-in for the Unity engine: time, input, screen, application, quality settings, log and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { Escape = 27, P = 112 }

	public static class Time
	{
		/// <summary>
		/// Fixed at 1/targetFrameRate (1/60 when unset) and not scaled by timeScale, unlike Unity's
		/// measured, scaled frame time.
		/// </summary>
		public static float deltaTime => Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : 1f / 60;
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Motor.teclas.Contains(key);
		/// <summary>
		/// GetMouseButtonDown, GetMouseButton and GetMouseButtonUp ignore the button argument here,
		/// unlike Unity, which reads each button apart.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => Motor.ratonAbajo;
		public static bool GetMouseButton(int button) => Motor.ratonPulsado;
		public static bool GetMouseButtonUp(int button) => Motor.ratonArriba;
		public static Vector3 mousePosition => Motor.raton;
	}

	public static class Screen
	{
		public static int width => 1080;
		public static int height => 1920;
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static void Quit() => Motor.salir = true;
	}

	public static class QualitySettings
	{
		static int nivel;
		public static void SetQualityLevel(int index) => nivel = index;
		public static int GetQualityLevel() => nivel;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		/// <summary>Pauses the editor only: a player build goes on.</summary>
		public static void Break() { }
	}

	/// <summary>Kept in PlayerPrefs.txt in the working folder, a key and its value a line.</summary>
	public static class PlayerPrefs
	{
		const string Archivo = "PlayerPrefs.txt";

		public static Dictionary<string, string> Todas() => File.Exists(Archivo)
			? File.ReadAllLines(Archivo).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();
		public static int GetInt(string key) => int.TryParse(GetString(key, "0"), out var n) ? n : 0;
		public static void SetInt(string key, int value) => SetString(key, value.ToString());
		public static string GetString(string key, string defaultValue) => Todas().GetValueOrDefault(key, defaultValue);
		public static void SetString(string key, string value)
		{
			var todas = Todas();
			todas[key] = value;
			File.WriteAllLines(Archivo, todas.Select(p => p.Key + "\t" + p.Value));
		}
	}
}
