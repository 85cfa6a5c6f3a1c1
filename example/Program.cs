// The start: does the engine's part over the stand-in. It loads the first scene, then reads one
// command a line from standard input and prints what each did.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

Escenas.Registra();
Motor.Carga("Carga");
Console.WriteLine("Scene Carga. Commands: frames N, key NAME, click OBJECT METHOD [ARGS], touch OBJECT OTHER, hide OBJECT, drag DX, show");
string linea;
// Ends at the end of input, or once a frame has set Motor.salir.
while (!Motor.salir && (linea = Console.ReadLine()) != null)
{
	var p = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (p.Length == 0) continue;
	// Only bad input is reported and the loop goes on: a missing argument, an unparsable number,
	// or an unknown key, object or command. Any other exception ends the program.
	try { Console.WriteLine(Orden(p)); }
	catch (Exception e) when (e is FormatException or ArgumentException or IndexOutOfRangeException or InvalidCastException)
	{
		Console.WriteLine("Not understood: " + linea + " (" + e.Message + ")");
	}
}

// When several objects share a name, the active one wins, because false sorts before true. An
// unknown name throws, and the loop reports it.
static GameObject Busca(string nombre) => Motor.Objetos.Where(o => o.name == nombre).OrderBy(o => !o.activeSelf).FirstOrDefault()
	?? throw new ArgumentException("no object named " + nombre);

static string Orden(string[] p)
{
	switch (p[0])
	{
		case "frames":
			Motor.Cuadros(int.Parse(p[1]));
			return "Ran " + p[1] + " frames; scene " + Motor.escena;
		case "key":
			Motor.Pulsa(Enum.Parse<KeyCode>(p[1]));
			return p[1] + " is pressed in the next frame";
		case "touch":
			Motor.Contacto(Busca(p[1]), Busca(p[2]));
			return p[1] + " touched " + p[2];
		case "hide":
			Motor.Oculta(Busca(p[1]));
			return p[1] + " left the camera's view";
		case "drag":
			// Uses the invariant culture, so a decimal point is read the same whatever the
			// machine's locale.
			Motor.Arrastra(float.Parse(p[1], CultureInfo.InvariantCulture));
			return "Dragged " + p[1] + " px";
		case "click":
			return Pulsa(Busca(p[1]), p[2], p.Skip(3).ToArray());
		case "show":
			var texto = new StringBuilder("Scene " + Motor.escena + "\n");
			foreach (var o in Motor.Objetos.Where(o => o.activeSelf))
			{
				texto.Append(o.name + " at " + o.transform.position + " scale " + o.transform.localScale);
				if (o.GetComponent<Text>() is Text t) texto.Append(" text \"" + t.text + "\"" + (t.enabled ? "" : " (off)"));
				if (o.GetComponent<Image>() is Image i) texto.Append(" image " + (i.enabled ? "on" : "off"));
				if (o.GetComponent<Canvas>() is Canvas c) texto.Append(" canvas " + (c.enabled ? "on" : "off"));
				texto.AppendLine();
			}
			foreach (var (clave, valor) in PlayerPrefs.Todas()) texto.AppendLine("PlayerPrefs " + clave + " = " + valor);
			return texto.ToString().TrimEnd();
	}
	throw new ArgumentException("no command " + p[0]);
}

// What a UI button's OnClick does: a public method of a script on the object, or of the object itself.
static string Pulsa(GameObject objeto, string nombre, string[] args)
{
	// Scripts are tried in component order and then the GameObject itself, so "click Flash
	// SetActive true" reaches GameObject.SetActive.
	foreach (var destino in objeto.GetComponents<MonoBehaviour>().Append<object>(objeto))
	{
		var metodo = destino.GetType().GetMethods().FirstOrDefault(m => m.Name == nombre && m.GetParameters().Length == args.Length);
		if (metodo == null) continue;
		// Each text argument becomes the parameter's type: an enum by name, anything else through
		// Convert with the invariant culture, so "0.2" fills a float and "true" a bool.
		var valores = metodo.GetParameters().Select((q, i) => q.ParameterType.IsEnum
			? Enum.Parse(q.ParameterType, args[i]) : Convert.ChangeType(args[i], q.ParameterType, CultureInfo.InvariantCulture)).ToArray();
		// An exception thrown inside the method is printed to standard error, and the call is
		// still reported as made.
		try { metodo.Invoke(destino, valores); }
		catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
		return "Called " + destino.GetType().Name + "." + nombre + " on " + objeto.name;
	}
	return "No method " + nombre + " on " + objeto.name;
}
