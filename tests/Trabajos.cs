/*
 * Plays each job through the stubs as a player would and checks the outcome in PlayerPrefs, in
 * scene objects and in what the stubs record, such as Social.mejores, OneSignal.etiquetas and
 * console output. Each test starts from Prueba's empty state, loads Carga or Juego and steps
 * frames with Motor.Cuadros before asserting; carousel drags use Desliza from the entry the panel
 * stands on.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using Estados = GestorCosas.Estados;

/// <summary>
/// One test for each job of the job list, J1 to J18, with the rules that job rests on.
/// </summary>
public class Trabajos : Prueba
{
	[Fact]
	public void J1_PrimerArranqueGuardaLosValoresUnaVez()
	{
		Motor.Carga("Carga");
		Motor.Cuadros(1);
		Assert.Equal((1, 2, 1), (Pref("GuardaPrimer"), Pref("PlayerActual"), Pref("EnderLol")));
		// A second load must leave PlayerActual at 5, so the first-run values are not written
		// again.
		PlayerPrefs.SetInt("PlayerActual", 5);
		Motor.Carga("Carga");
		Motor.Cuadros(1);
		Assert.Equal(5, Pref("PlayerActual"));
	}

	[Fact]
	public void J2_CalidadYFrecuenciaLlevanAlJuego()
	{
		Motor.Carga("Carga");
		S<Cargar>("Cargar").setSD();
		Motor.Cuadros(1);
		// The stub's Time.deltaTime is one over targetFrameRate, so 1f/30 shows setSD set the rate
		// to 30, the number also stored under Sombras.
		Assert.Equal(("Juego", 0, 30, 1f / 30), (Motor.escena, QualitySettings.GetQualityLevel(), Pref("Sombras"), Time.deltaTime));
		Motor.Carga("Carga");
		S<Cargar>("Cargar").setHD();
		Motor.Cuadros(1);
		Assert.Equal(("Juego", 1, 60, 1f / 60), (Motor.escena, QualitySettings.GetQualityLevel(), Pref("Sombras"), Time.deltaTime));
	}

	[Fact]
	public void J3_MenuConElHeroeGuardadoOUnoAlAzar()
	{
		Juego();
		var g = Gestor;
		Assert.Equal((1, 2, 1), (Pref("GuardaPrimer"), Pref("PlayerActual"), Pref("EnderLol")));
		Assert.NotNull(GameObject.Find("EnderLol(Clone)"));
		Assert.Equal(Estados.Menude, GestorCosas.estado);
		Assert.True(g.Logo.enabled && g.Manita.activeSelf && g.Flash.activeSelf);
		Assert.False(g.tutorial.activeSelf || g.MenuDead.activeSelf || g.MenuSPj.enabled || g.MenuPlay.enabled);
		Motor.Cuadros(60);
		Assert.True(g.MenuPlay.enabled);

		// With Randomiza on, the spawned hero follows the owned flags: Jedi when Jedi is set and
		// EnderLol cleared, Ren once Jedi is cleared too.
		PlayerPrefs.SetInt("Randomiza", 1);
		PlayerPrefs.SetInt("EnderLol", 0);
		PlayerPrefs.SetInt("Jedi", 1);
		Juego();
		Assert.NotNull(GameObject.Find("Jedi(Clone)"));
		PlayerPrefs.SetInt("Jedi", 0);
		Juego();
		Assert.NotNull(GameObject.Find("Ren(Clone)"));
	}

	[Fact]
	public void J4_EmpezarPartida()
	{
		PlayerPrefs.SetInt("GuardaPrimer", 1);
		PlayerPrefs.SetInt("Partidas", 4);
		Juego();
		int avisos = 0;
		GestorCosas.EstadoActual oyente = () => avisos++;
		GestorCosas.Jugando += oyente;
		MasterCore.misPtos = 9;
		Gestor.NoUpdate();
		// Jugando is a static event, so the listener is removed before asserting and does not
		// outlive this test.
		GestorCosas.Jugando -= oyente;
		Assert.Equal((0, Estados.Jugando, 5, 1), (MasterCore.misPtos, GestorCosas.estado, Pref("Partidas"), avisos));
		Assert.True(GestorCosas.miBoss.GetComponent<ControlHero>().enabled && Gestor.TiraLocos.enabled);
	}

	[Fact]
	public void J5_EscapeSegunElEstadoUnaVezCada14Segundos()
	{
		Juego();
		var g = Gestor;
		Motor.Pulsa(KeyCode.Escape);
		Motor.Cuadros(1);
		Assert.True(g.CarteExit.activeSelf);
		Motor.Cuadros(90);
		// Escape pauses here, 90 frames after the exit card; a press 61 frames later is ignored,
		// and one 92 frames later resumes play and enables the hero's control again.
		g.NoUpdate();
		Motor.Pulsa(KeyCode.Escape);
		Motor.Cuadros(1);
		Assert.Equal(Estados.EnPausa, GestorCosas.estado);
		Motor.Cuadros(60);
		Motor.Pulsa(KeyCode.Escape);
		Motor.Cuadros(1);
		Assert.Equal(Estados.EnPausa, GestorCosas.estado);
		var control = GestorCosas.miBoss.GetComponent<ControlHero>();
		Assert.False(control.enabled);
		Motor.Cuadros(30);
		Motor.Pulsa(KeyCode.Escape);
		Motor.Cuadros(1);
		Assert.Equal(Estados.Jugando, GestorCosas.estado);
		Assert.True(control.enabled);
		Motor.Cuadros(90);
		// Escape while dying brings a new scene load: after one frame Gestor finds another
		// GestorCosas instance.
		g.Estadeando(Estados.Morir);
		Motor.Pulsa(KeyCode.Escape);
		Motor.Cuadros(1);
		Assert.NotSame(g, Gestor);
	}

	[Fact]
	public void J6_MorirMandaPuntosYEtiquetasYContinuar()
	{
		Juego();
		var g = Gestor;
		g.NoUpdate();
		MasterCore.misPtos = 42;
		// Dying with 42 saves BestTop, reports 42 to the Mejores board and sets the tags as
		// strings; Partidas reads 1 from NoUpdate, and Continuar counts a second game.
		g.Estadeando(Estados.Morir);
		Assert.True(g.MenuDead.activeSelf && g.MenuPlay.enabled);
		Assert.Equal((42, 42L, "42", "1"), (Pref("BestTop"), Social.mejores["Mejores"], OneSignal.etiquetas["BestTop"], OneSignal.etiquetas["Partidas"]));
		g.Estadeando(Estados.Continuar);
		Assert.Equal((Estados.Jugando, 2), (GestorCosas.estado, Pref("Partidas")));
		Assert.False(g.MenuDead.activeSelf);
		g.Muerto();
		Assert.True(g.MenuDead.activeSelf);
	}

	[Fact]
	public void J7_LosPanelesDelMenu()
	{
		Juego();
		var g = Gestor;
		g.ComprasPJ();
		Assert.True(g.Todopj.activeSelf && g.EligePj.activeSelf && g.MenuSPj.enabled && !g.MainCamera.activeSelf && !g.MenuPlay.enabled);
		g.ComprasWP();
		Assert.True(g.MenuWP.activeSelf && g.BloqueWeapo.activeSelf && !g.Todopj.activeSelf);
		g.SlotsWin();
		Assert.False(g.MenuWP.activeSelf || g.BloqueWeapo.activeSelf || g.EligePj.activeSelf);
		g.aSetting();
		Assert.True(g.MenuSett.enabled && !g.elRegal.activeSelf);
		g.SacaLg();
		Assert.True(g.menulg.activeSelf && !g.MenuSett.enabled);
		g.QuitaLg();
		Assert.True(!g.menulg.activeSelf && g.MenuSett.enabled);
		g.ActAvisoPj(true);
		g.ActAvisoSet(true);
		Assert.True(g.bckgCompraPj.activeSelf && g.txCompraPj.enabled && g.bckgAvisoSet.activeSelf && g.txRestoSet.enabled);
		g.CarteExit.SetActive(true);
		g.CancelExit();
		Assert.False(g.CarteExit.activeSelf);
		g.aMain();
		Motor.Cuadros(1);
		Assert.NotSame(g, Gestor);
		// Exit must set Motor.salir, the flag the stub's Application.Quit raises.
		Gestor.Exit();
		Assert.True(Motor.salir);
	}

	[Fact]
	public void J8_ElIdiomaCambiaYSeGuarda()
	{
		Juego();
		Assert.StartsWith("Weapons", AbreArmas().wpInfo.text);
		Gestor.CmbLg("ES");
		Motor.Cuadros(1);
		Assert.StartsWith("Las armas", AbreArmas().wpInfo.text);
		Motor.Carga("Carga");
		// Loading Carga and then Juego still shows Spanish, so CmbLg stored the choice.
		Juego();
		Assert.StartsWith("Las armas", AbreArmas().wpInfo.text);
	}

	[Fact]
	public void J9_ConexionYRanking()
	{
		Juego();
		Motor.Cuadros(1);
		Assert.True(GameManager.Instance.Authenticated);
		Assert.Equal("Conectado", Gestor.logintx.text);
		// OnSignIn toggles: while signed in it signs out and Conectado reads 1, and the next load
		// of Juego stays signed out until OnSignIn signs in again.
		S<GestorDatos>("Datos").OnSignIn();
		Assert.Equal((false, 1), (GameManager.Instance.Authenticated, Pref("Conectado")));
		Juego();
		Assert.False(GameManager.Instance.Authenticated);
		S<GestorDatos>("Datos").OnSignIn();
		Assert.True(GameManager.Instance.Authenticated);
		S<GestorDatos>("Datos").OnHighScores();
		S<GestorDatos>("Datos").OnAchievements();
		// The stub leaderboard prints each board's best, so this shows a score of 0 reached the
		// Mejores board.
		Assert.Contains("Ranking Mejores: 0", salida.ToString());
		Assert.Contains("Sin logros", salida.ToString());
	}

	[Fact]
	public void J10_ArmasConTemporizador()
	{
		// TimerAmar3 holds a DateTime.ToBinary string an hour in the past, so it has run out:
		// Lanza shows an empty countdown and the ad button, not the buy one.
		PlayerPrefs.SetString("TimerAmar3", DateTime.Now.AddHours(-1).ToBinary().ToString());
		Juego();
		var a = AbreArmas();
		Motor.Cuadros(29);
		Assert.Equal(("Lanza", ""), (a.Name.text, a.Cuanto.text));
		Assert.True(a.ButtonAd.activeSelf && !a.ButtonSi.activeSelf);
		Assert.Equal(4, a.obj.Select(o => o.position.x).Distinct().Count());
		float antes = a.obj[0].position.x;
		// Desliza(3, 2, 720) drags 730 pixels, 10 past one 720-pixel slot, so the stub's
		// truncating division still counts a whole step to entry 2.
		Desliza(3, 2, 720);
		Motor.Cuadros(30);
		Assert.Equal("Hacha", a.Name.text);
		Assert.True(a.obj[0].position.x > antes);
		a.EligeWP();
		Motor.Cuadros(1);
		Assert.Equal((0, 1), (Pref("Tipo1"), Pref("Tipo2")));
		a = AbreArmas();
		Desliza(3, 2, 720);
		Assert.StartsWith("1:59:", a.Cuanto.text);
		Assert.True(a.ButtonSi.activeSelf && !a.ButtonAd.activeSelf);
		// MasArma moves the stored TimerAmar3 to between 23.9 and 24 hours ahead, and the reopened
		// panel counts down from 23:59.
		a.MasArma("TimerAmar3");
		Motor.Cuadros(1);
		Assert.StartsWith("23:59:", AbreArmas().Cuanto.text);
		var resta = DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("TimerAmar3", "0"))) - DateTime.Now;
		Assert.InRange(resta.TotalHours, 23.9, 24);
		S<DeslizArmas>("Armas").SoloCoge();
		Motor.Cuadros(1);
		Assert.Equal((0, 1, "Juego"), (Pref("Tipo2"), Pref("Tipo3"), Motor.escena));
	}

	static DeslizArmas AbreArmas()
	{
		Gestor.ComprasWP();
		Motor.Cuadros(1);
		return S<DeslizArmas>("Armas");
	}

	static SwipeCS3D AbrePersonajes()
	{
		Gestor.ComprasPJ();
		Motor.Cuadros(1);
		return S<SwipeCS3D>("Personajes");
	}

	[Fact]
	public void J11_CarruselDePersonajes()
	{
		// With MinePack owned its offer is hidden; the carousel opens on entry 15, StarsPack,
		// shown with the Comp cost sprite.
		PlayerPrefs.SetInt("Piedras", 15);
		PlayerPrefs.SetInt("MinePack", 1);
		Juego();
		var c = AbrePersonajes();
		Assert.False(c.ominePack.activeSelf);
		Assert.Equal(("StarsPack", c.Comp), (c.Name.text, c.Coste.sprite));
		Desliza(15, 13, 144);
		Assert.Equal(("???", c.Speci), (c.Name.text, c.Coste.sprite));
		Desliza(13, 11, 144);
		// Buying at entry 11 takes 10 of the 15 gems and makes Ren the hero; each entry's number
		// is the value PlayerActual receives.
		c.SiCompra();
		Motor.Cuadros(2);
		Assert.Equal((5, 1, 11), (Pref("Piedras"), Pref("Ren"), Pref("PlayerActual")));
		Assert.NotNull(GameObject.Find("Ren(Clone)"));

		c = AbrePersonajes();
		Desliza(15, 10, 144);
		c.SiCompra();
		Assert.Equal((5, 0), (Pref("Piedras"), Pref("FoeDaemon")));
		Desliza(10, 2, 144);
		Assert.Equal(c.Nada, c.Coste.sprite);
		c.Elige();
		Motor.Cuadros(2);
		Assert.Equal(2, Pref("PlayerActual"));
		Assert.NotNull(GameObject.Find("EnderLol(Clone)"));

		c = AbrePersonajes();
		Desliza(15, 12, 144);
		c.Elige();
		Motor.Cuadros(1);
		Assert.Equal(1, Pref("Randomiza"));
		Assert.DoesNotContain("random", salida.ToString());

		c = AbrePersonajes();
		c.LiberaPack(true, "starspack");
		Assert.Equal((1, 1), (Pref("Jedi"), Pref("Flynn")));
		Assert.False(c.oStarsPack.activeSelf);
		Desliza(15, 9, 144);
		c.Libera(true);
		Assert.Equal((1, 9), (Pref("Flynn"), Pref("PlayerActual")));
	}

	[Fact]
	public void J12_LaTiendaNoCobraSalvoEnUnaPrueba()
	{
		// Without UnityPurchasing.pagoDePrueba the store declines: choosing the unowned Ren,
		// buying gems and restoring change no pref, and a failure for ren is logged.
		Juego();
		var c = AbrePersonajes();
		Desliza(15, 11, 144);
		c.Elige();
		c.MasGemas();
		c.Restorating();
		Assert.Equal((0, 2, 0), (Pref("Ren"), Pref("PlayerActual"), Pref("Piedras")));
		Assert.Contains("Compra fallida ren: PaymentDeclined", salida.ToString());

		UnityPurchasing.pagoDePrueba = true;
		c.Elige();
		c.MasGemas();
		Assert.Equal((1, 11, 100), (Pref("Ren"), Pref("PlayerActual"), Pref("Piedras")));
		// The carousel still stands at 11, so Desliza(11, 14, 144) drags 442 pixels the other way,
		// to the entry that grants Croopir, Esteve and EnderLolq.
		Desliza(11, 14, 144);
		c.Elige();
		Assert.Equal((1, 1, 1), (Pref("Croopir"), Pref("Esteve"), Pref("EnderLolq")));
		Assert.False(c.ominePack.activeSelf);
	}

	[Fact]
	public void J13_TocarUnaGemaLaSuma()
	{
		PlayerPrefs.SetInt("Piedras", 3);
		Juego();
		var heroe = GameObject.Find("EnderLol(Clone)");
		Motor.Contacto(heroe, O("Gema"));
		Assert.Equal(4, Pref("Piedras"));
		Assert.Equal("GemaPopTxt", heroe.GetComponent<Animation>().ultimaAnimacion);
	}

	[Fact]
	public void J14_LaGemaVuelaAlHeroeYAlFinal()
	{
		Juego();
		var gema = O("Gema");
		gema.SetActive(true);
		Motor.Cuadros(130);
		Assert.Equal(Vector3.zero, gema.transform.position);
		Motor.Contacto(GameObject.Find("EnderLol(Clone)"), gema);
		Motor.Oculta(gema);
		Motor.Cuadros(70);
		Assert.False(gema.activeSelf);
		Assert.Equal(O("MetaGema").transform.position, GameObject.Find("Chispas(Clone)").transform.position);
	}

	[Fact]
	public void J15_ElRegaloDaSusGemas()
	{
		PlayerPrefs.SetInt("Piedras", 2);
		Juego();
		var regalo = S<MandaRegal>("Premio");
		// The gift adds 5 gems, plays tachan and turns its own object off.
		regalo.Activaremio();
		Assert.Equal((7, "tachan", false), (Pref("Piedras"), regalo.mievent.ultimoSonido, regalo.gameObject.activeSelf));
	}

	[Fact]
	public void J16_ElEscenarioSeColocaYSeReusa()
	{
		Juego();
		GameObject[] Piezas() => Motor.Objetos.Where(o => o.name == "Escenario(Clone)").ToArray();
		Assert.Single(Piezas());
		Motor.Cuadros(60);
		// A second piece appears within 60 frames at z 100; once the first is off, 100 more frames
		// move it to z 200 instead of adding a third.
		Assert.Equal(new Vector3(-12, -234, 100), Piezas()[1].transform.position);
		Piezas()[0].SetActive(false);
		Motor.Cuadros(100);
		Assert.Equal(2, Piezas().Length);
		Assert.Equal(new Vector3(-12, -234, 200), Piezas()[0].transform.position);
	}

	[Fact]
	public void J17_ContadorDeFps()
	{
		Juego();
		Motor.Cuadros(31);
		Assert.Equal("Fps : 60.00", S<Text>("Fps").text);
		Application.targetFrameRate = 30;
		Motor.Cuadros(1);
		// At 30 frames per second deltaTime is 1/30, yet the text keeps 60.00 for a frame and
		// reads a value starting with 3 only 15 frames later.
		Assert.Equal("Fps : 60.00", S<Text>("Fps").text);
		Motor.Cuadros(15);
		Assert.StartsWith("Fps : 3", S<Text>("Fps").text);
	}
}
