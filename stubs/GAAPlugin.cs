// Stand-in for the Google Analytics plug-in (GAAPlugin): keeps the views that are sent.
using System.Collections.Generic;
using UnityEngine;

public static class GAAPlugin
{
	public static bool started;
	public static List<string> views = new List<string>();

	public static void OnStart() { started = true; }
	public static void SendView(string view) { views.Add(view); }
	/// <summary>
	/// Nothing is sent: the views are only logged and kept.
	/// </summary>
	public static void Dispatch() { Debug.Log("Analytics: " + string.Join(", ", views)); }
}
