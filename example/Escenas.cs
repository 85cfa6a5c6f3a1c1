// The engine's part: builds the two scenes as their scene files would and registers them with the host.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Escenas
{
	/// <summary>The heroes, in the order of GestorCosas.miPlayer and of the character carousel.</summary>
	public static readonly string[] Heroes = { "Croopir", "Esteve", "EnderLol", "EnderLolq", "Hann Solo", "Jedi", "Tropperq", "B2D2", "Cap Trooper", "Flynn", "FoeDaemon", "Ren" };

	public static void Registra()
	{
		// The load scene holds only an object with the Cargar script; the game scene is built by
		// Juego, which Motor.Carga calls afresh on every load.
		Motor.Registra("Carga", () => new GameObject("Cargar").AddComponent<Cargar>());
		Motor.Registra("Juego", Juego);
	}

	static T Nuevo<T>(string nombre) where T : Component => new GameObject(nombre).AddComponent<T>();

	static GameObject En(string nombre, float x, float y, float z)
	{
		var o = new GameObject(nombre);
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	/// <summary>Gives each empty public field of the script that holds an object, other than a script, its own object named after the field.</summary>
	static T Rellena<T>(T script) where T : MonoBehaviour
	{
		foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			var tipo = f.FieldType;
			// Skips three kinds of field: one already set, so values assigned before the call
			// survive; a type that is not a Unity object, such as an array; and any script type. A
			// GameObject field gets a bare object, a component field gets a new object carrying
			// that component, and anything else is created directly; each is named after its
			// field.
			if (f.GetValue(script) != null || !typeof(UnityEngine.Object).IsAssignableFrom(tipo) || typeof(MonoBehaviour).IsAssignableFrom(tipo)) continue;
			object valor = tipo == typeof(GameObject) ? new GameObject(f.Name)
				: typeof(Component).IsAssignableFrom(tipo) ? new GameObject(f.Name).AddComponent(tipo)
				: Activator.CreateInstance(tipo);
			((UnityEngine.Object)valor).name = f.Name;
			f.SetValue(script, valor);
		}
		return script;
	}

	static GameObject Heroe(string nombre)
	{
		// A prefab stays outside the scene, so these heroes get no Awake or Start until
		// Instantiate copies them in.
		var heroe = Motor.Prefab(nombre);
		heroe.tag = "Player";
		heroe.AddComponent<ControlHero>();
		heroe.AddComponent<BoxCollider>();
		// The Animation sits on the hero itself, so in a copy made by Instantiate, miAnimGem
		// points at the copy's own Animation through Motor.Clona.
		heroe.AddComponent<AnimaCosas>().miAnimGem = heroe.AddComponent<Animation>();
		return heroe;
	}

	static void Juego()
	{
		var pool = Nuevo<PoolManager>("Pool");
		var chispas = Motor.Prefab("Chispas");
		chispas.AddComponent<Xplo1>();
		var escenario = Motor.Prefab("Escenario");
		// Both prefabs can be found by name through PoolManager.Spawn(string); the gem's PartisFin
		// below uses the same name, Chispas.
		pool.prefabs = new[] { chispas, escenario };
		Nuevo<MasterCore>("Master");
		// Store ids drop the spaces and lower the case: "Hann Solo" becomes "hannsolo", and "Cap
		// Trooper" becomes "captrooper".
		Nuevo<Purchaser>("Compras").personajes = Heroes.Select(h => h.Replace(" ", "").ToLower()).ToList();
		var datos = Rellena(Nuevo<GestorDatos>("Datos"));
		datos.StringLeader = "Mejores";

		var g = Nuevo<GestorCosas>("Gestor");
		g.miPlayer = Heroes.Select(Heroe).ToArray();
		g.miMAster = datos;
		g.miOne = Nuevo<OneSigSt>("Avisos");
		g.TiraLocos = Nuevo<Invocando>("TiraLocos");
		g.Flash = En("Flash", 5, 0, 0);
		g.Flash.AddComponent<SoloRotar>().z = 90;
		var mano = Nuevo<Scalador>("Manita");
		mano.Zoom = new Vector3(1.5f, 1.5f, 1.5f);
		mano.waittime = 0.2f;
		g.Manita = mano.gameObject;
		g.MainCamera = Nuevo<Camera>("MainCamera").gameObject;
		g.MainCamera.AddComponent<ZmbaCam>();

		var pj = Nuevo<SwipeCS3D>("Personajes");
		pj.obj = Heroes.Concat(new[] { "Random", "???", "MinePack", "StarsPack" }).Select(n => new GameObject(n).transform).ToArray();
		// The carousel holds the 12 heroes and then four extras, so index 14 is MinePack and 15 is
		// StarsPack; adding a hero shifts both indexes.
		pj.ominePack = pj.obj[14].gameObject;
		pj.oStarsPack = pj.obj[15].gameObject;
		pj.miGestor = g;
		g.Todopj = Rellena(pj).gameObject;
		var armas = Nuevo<DeslizArmas>("Armas");
		armas.obj = new[] { "Espada", "Arco", "Hacha", "Lanza" }.Select(n => new GameObject(n).transform).ToArray();
		g.MenuWP = Rellena(armas).gameObject;
		var premio = Nuevo<MandaRegal>("Premio");
		premio.miDead = Nuevo<GestorDead>("Muerte");
		premio.miDead.gemas = 5;
		g.elRegal = Rellena(premio).gameObject;
		// Runs after every explicit assignment to g, so those values are kept. It also comes
		// before the hiding below, because those objects exist only once this call has filled them
		// in.
		Rellena(g);
		// The builder runs while Motor.construyendo is set, so hiding these objects calls no
		// OnDisable; Motor.Carga then wakes only the objects that are still active.
		foreach (var o in new[] { g.CarteExit, g.Manita, g.menulg, g.bckgCompraPj, g.bckgAvisoSet, g.EligePj, g.BloqueCompr, g.BloqueWeapo, g.Flash, g.Todopj, g.MenuWP })
			o.SetActive(false);
		g.MenuPlay.enabled = g.MenuSett.enabled = false;

		var deco = Nuevo<MoveDeco>("Camara");
		deco.gameObject.AddComponent<Camera>();
		deco.velocidad = 1;
		deco.separacion = 100;
		deco.distanciaEntremiPos = 240;
		deco.escenario = new[] { escenario };
		Nuevo<UnityEngine.UI.Text>("Fps").gameObject.AddComponent<Frames>();

		var gema = En("Gema", 0, 0, 10);
		gema.tag = "Gema";
		gema.AddComponent<BoxCollider>();
		var vuelo = gema.AddComponent<ToPlayer>();
		vuelo.speed = 5;
		vuelo.speedTo = 10;
		vuelo.speedRota = 180;
		vuelo.PartisFin = "Chispas";
		// Gives 1 at 0 and 0 at 10; with the stub's linear curve, 5 gives 0.5 and anything past 10
		// stays at 0.
		vuelo.distanceVsSpeed = new AnimationCurve(new Keyframe(0, 1), new Keyframe(10, 0));
		vuelo.finaltarget = En("MetaGema", -5, 8, 0).transform;
		// A spawned gem: it flies to the hero once shown, so it waits hidden until the hero is there.
		gema.SetActive(false);

		var cubo = Nuevo<TransCubo>("Cubo");
		cubo.ini = En("CuboIni", 0, 10, 0).transform;
		cubo.end = En("CuboFin", 0, 0, 0).transform;
		cubo.speed = 2;
		var roca = Nuevo<RandomRotator>("Roca");
		roca.tumble = 5;
		roca.miBody = roca.gameObject.AddComponent<Rigidbody>();
	}
}
