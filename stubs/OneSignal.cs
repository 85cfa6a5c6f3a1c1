// Stand-in for the OneSignal push SDK: tags are kept here and written out; nothing is sent.
using System;
using System.Collections.Generic;

public static class OneSignal
{
	public static readonly Dictionary<string, string> etiquetas = new();

	public static void SendTag(string key, string value)
	{
		etiquetas[key] = value;
		Console.WriteLine("Etiqueta " + key + " = " + value);
	}
}
