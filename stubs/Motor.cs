// Stand-in for the Unity engine: objects, scripts and their lifecycle, coroutines, scenes, and
// Motor, the host API with which the start and the tests build scenes and run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string nombre;
		public virtual string name { get => nombre; set => nombre = value; }
		public override string ToString() => name;
		/// <summary>
		/// True for any non-null reference; Unity also answers false once the object has been
		/// destroyed.
		/// </summary>
		public static implicit operator bool(Object o) => o is not null;
		/// <summary>
		/// Only a GameObject can be copied here, since original as GameObject is null for a
		/// component. Unity copies the component's object and returns the copy's component.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object => (T)(Object)Motor.Clona(original as GameObject);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		internal bool habilitado = true;
		public bool enabled
		{
			get => habilitado;
			set
			{
				if (habilitado == value) return;
				habilitado = value;
				if (gameObject.activo && gameObject.enEscena && !Motor.construyendo && this is MonoBehaviour m)
					if (value) Motor.Llama(m, "OnEnable"); else Motor.Apaga(m);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool despierto, empezado;
		public static void print(object mensaje) => Debug.Log(mensaje);
		public Coroutine StartCoroutine(IEnumerator rutina)
		{
			var r = new Coroutine { it = rutina, duena = this };
			Motor.rutinas.Add(r);
			Motor.Avanza(r);
			return r;
		}
		public void StopCoroutine(Coroutine r)
		{
			if (r == null) return;
			r.parada = true;
			Motor.rutinas.Remove(r);
		}
		public void StopAllCoroutines()
		{
			foreach (var r in Motor.rutinas.Where(r => r.duena == this).ToList()) StopCoroutine(r);
		}
	}

	public sealed class Coroutine
	{
		internal IEnumerator it;
		internal MonoBehaviour duena;
		internal bool parada;
		internal int cuadro;
		internal float hasta;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float segundos;
		public WaitForSeconds(float seconds) => segundos = seconds;
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> componentes = new();
		internal bool activo = true, enEscena;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool enEscena)
		{
			this.name = name;
			this.enEscena = enEscena;
			componentes.Add(new Transform { gameObject = this });
			if (enEscena) Motor.objetos.Add(this);
		}
		public GameObject gameObject => this;
		public Transform transform => (Transform)componentes[0];
		public bool activeSelf => activo;
		public void SetActive(bool valor)
		{
			if (activo == valor) return;
			activo = valor;
			if (!enEscena || Motor.construyendo) return;
			if (valor) Motor.Despierta(this);
			else Motor.Duerme(this);
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type tipo)
		{
			var c = (Component)Activator.CreateInstance(tipo);
			c.gameObject = this;
			componentes.Add(c);
			if (c is MonoBehaviour m && activo && enEscena && !Motor.construyendo) Motor.Despierta(m);
			return c;
		}
		public T GetComponent<T>() => componentes.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => componentes.OfType<T>().ToArray();
		public static GameObject Find(string name) => Motor.objetos.FirstOrDefault(o => o.activo && o.name == name);
	}

	public static class Motor
	{
		internal static readonly List<GameObject> objetos = new();
		internal static readonly List<Coroutine> rutinas = new();
		internal static readonly HashSet<KeyCode> teclas = new();
		static readonly Dictionary<string, Action> escenas = new();
		static readonly Dictionary<(Type, string), MethodInfo> metodos = new();
		internal static bool construyendo, ratonAbajo, ratonPulsado, ratonArriba;
		internal static Vector3 raton;
		internal static int cuadro;
		internal static string pendiente;
		/// <summary>The scene that is loaded now.</summary>
		public static string escena;
		/// <summary>Set by Application.Quit: the host's run ends.</summary>
		public static bool salir;
		public static IReadOnlyList<GameObject> Objetos => objetos;

		public static void Registra(string nombre, Action constructor) => escenas[nombre] = constructor;

		/// <summary>An object outside the scene: no callbacks, Find does not see it, Instantiate copies it in.</summary>
		public static GameObject Prefab(string nombre) => new GameObject(nombre, false);

		public static void Carga(string nombre)
		{
			foreach (var o in objetos.Where(o => o.activo).ToList()) Duerme(o);
			objetos.Clear();
			rutinas.Clear();
			escena = nombre;
			construyendo = true;
			try { escenas[nombre](); } finally { construyendo = false; }
			foreach (var o in objetos.Where(o => o.activo).ToList()) Despierta(o);
		}

		public static void Cuadros(int n)
		{
			for (int i = 0; i < n && !salir; i++) Cuadro();
		}

		/// <summary>The key reads as pressed in the next frame.</summary>
		public static void Pulsa(KeyCode tecla) => teclas.Add(tecla);

		public static void Contacto(GameObject a, GameObject b)
		{
			// Sends OnTriggerEnter to both sides whatever their colliders, passing null when the
			// other has no Collider. Unity sends it only when one of the colliders is a trigger
			// and a Rigidbody takes part.
			Avisa(a, "OnTriggerEnter", b.GetComponent<Collider>());
			Avisa(b, "OnTriggerEnter", a.GetComponent<Collider>());
		}

		/// <summary>The object has left the view of every camera.</summary>
		public static void Oculta(GameObject o) => Avisa(o, "OnBecameInvisible");

		/// <summary>Drags the pointer dx pixels from the middle of the screen over five frames.</summary>
		public static void Arrastra(float dx)
		{
			raton = new Vector3(Screen.width / 2, Screen.height / 2, 0);
			ratonPulsado = ratonAbajo = true;
			Cuadro();
			ratonAbajo = false;
			for (int i = 0; i < 3; i++)
			{
				raton.x += dx / 3;
				Cuadro();
			}
			ratonPulsado = false;
			ratonArriba = true;
			Cuadro();
			ratonArriba = false;
		}

		static void Avisa(GameObject o, string mensaje, params object[] args)
		{
			foreach (var m in o.componentes.OfType<MonoBehaviour>().ToList())
				if (m.enabled && o.activo) Llama(m, mensaje, args);
		}

		static void Cuadro()
		{
			cuadro++;
			Time.time += Time.deltaTime;
			foreach (var o in objetos.ToList())
				foreach (var m in o.componentes.OfType<MonoBehaviour>().ToList())
				{
					if (!o.activo || !m.enabled) continue;
					if (!m.empezado)
					{
						m.empezado = true;
						Llama(m, "Start");
					}
					if (o.activo && m.enabled) Llama(m, "Update");
				}
			foreach (var r in rutinas.ToList())
				if (!r.parada && cuadro > r.cuadro && Time.time >= r.hasta) Avanza(r);
			teclas.Clear();
			if (pendiente == null) return;
			var siguiente = pendiente;
			pendiente = null;
			Carga(siguiente);
		}

		internal static void Avanza(Coroutine r)
		{
			bool sigue;
			try { sigue = r.it.MoveNext(); }
			catch (Exception e) { Console.Error.WriteLine(e); sigue = false; }
			if (!sigue || r.parada)
			{
				rutinas.Remove(r);
				return;
			}
			r.cuadro = cuadro;
			// Only WaitForSeconds delays beyond the next frame. Any other yielded value, a nested
			// coroutine included, resumes one frame later, whereas Unity waits for the nested
			// coroutine to finish.
			r.hasta = r.it.Current is WaitForSeconds w ? Time.time + w.segundos : 0;
		}

		internal static void Despierta(GameObject o)
		{
			foreach (var m in o.componentes.OfType<MonoBehaviour>().ToList()) Despierta(m);
		}

		internal static void Despierta(MonoBehaviour m)
		{
			if (!m.despierto)
			{
				m.despierto = true;
				Llama(m, "Awake");
			}
			if (m.enabled && m.gameObject.activo) Llama(m, "OnEnable");
		}

		internal static void Duerme(GameObject o)
		{
			foreach (var m in o.componentes.OfType<MonoBehaviour>().Where(m => m.enabled).ToList()) Apaga(m);
		}

		internal static void Apaga(MonoBehaviour m)
		{
			Llama(m, "OnDisable");
			m.StopAllCoroutines();
		}

		internal static void Llama(MonoBehaviour m, string nombre, params object[] args)
		{
			var clave = (m.GetType(), nombre);
			if (!metodos.TryGetValue(clave, out var metodo))
				metodos[clave] = metodo = m.GetType().GetMethod(nombre, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try { metodo?.Invoke(m, args); }
			catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
		}

		/// <summary>Copies the object and its scripts; a reference to one of its own components points to the copy's.</summary>
		internal static GameObject Clona(GameObject original)
		{
			var copia = new GameObject(original.name + "(Clone)", true) { tag = original.tag, layer = original.layer, activo = original.activo };
			var mapa = new Dictionary<Component, Component> { [original.transform] = copia.transform };
			foreach (var c in original.componentes.Skip(1))
			{
				var nuevo = (Component)Activator.CreateInstance(c.GetType());
				nuevo.gameObject = copia;
				copia.componentes.Add(nuevo);
				mapa[c] = nuevo;
			}
			foreach (var (viejo, nuevo) in mapa)
			{
				for (var t = viejo.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						var valor = f.GetValue(viejo);
						// Only Component references are redirected. A field holding the original
						// GameObject keeps pointing at the original, whereas Unity points it at
						// the copy.
						f.SetValue(nuevo, valor is Component c && mapa.TryGetValue(c, out var suyo) ? suyo : valor);
					}
				if (viejo is Behaviour b) ((Behaviour)nuevo).habilitado = b.habilitado;
			}
			if (copia.activo && !construyendo) Despierta(copia);
			return copia;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The scene changes at the end of the frame.</summary>
		public static void LoadScene(string sceneName) => Motor.pendiente = sceneName;
	}
}
