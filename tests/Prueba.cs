using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test runs the start's scenes from empty PlayerPrefs in a folder of its own, and fails if
/// an exception was written.
/// </summary>
public abstract class Prueba : IDisposable
{
	readonly StringWriter errores = new();
	protected readonly StringWriter salida = new();

	protected Prueba()
	{
		Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
		Console.SetError(errores);
		Console.SetOut(salida);
		Application.targetFrameRate = -1;
		Motor.salir = UnityPurchasing.pagoDePrueba = false;
		Social.mejores.Clear();
		OneSignal.etiquetas.Clear();
		Escenas.Registra();
	}

	public void Dispose() => Assert.Equal("", errores.ToString());

	protected static GameObject O(string nombre) => Motor.Objetos.First(o => o.name == nombre);
	protected static T S<T>(string nombre) => O(nombre).GetComponent<T>();
	protected static GestorCosas Gestor => S<GestorCosas>("Gestor");
	protected static int Pref(string clave) => PlayerPrefs.GetInt(clave);

	protected static void Juego()
	{
		Motor.Carga("Juego");
		Motor.Cuadros(1);
	}

	/// <summary>Drags a carousel with slots of ancho pixels from one entry to another.</summary>
	protected static void Desliza(int desde, int hasta, float ancho) =>
		Motor.Arrastra((desde - hasta) * ancho + 10 * Math.Sign(desde - hasta));
}
