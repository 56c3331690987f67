// The host's part: registers the scenes, runs the stand-in's frame loop in real time (50 frames a second) and turns
// typed commands into a player's input, applied between two frames.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;

// Must run before Engine.Load, which looks scenes up by the index they were registered at.
Scenes.Register ();
string scene = "0";
// Each flag consumes the argument after it; any other argument names the scene to load.
for (int i = 0; i < args.Length; i++)
	if (args [i] == "--server")
		Network.InitializeServer (1, int.Parse (args [++i]), false);
	else if (args [i] == "--connect") {
		// Expects HOST:PORT; the part after the colon must parse as an int.
		string[] address = args [++i].Split (':');
		Network.Connect (address [0], int.Parse (address [1]));
	} else
		scene = args [i];
// Digits are taken as an index, anything else is looked up in Scenes.names, so "2" and "Frenzy
// Flush" load the same scene.
Engine.Load (int.TryParse (scene, out int index) ? index : Array.IndexOf (Scenes.names, scene));

var commands = new ConcurrentQueue<string> ();
// Stdin is read on its own thread so a blocking ReadLine never stalls frames; "wait" sleeps only
// this reader, delaying the commands after it while frames go on.
new Thread (() => {
	for (string line; (line = Console.ReadLine ()) != null;)
		if (line.StartsWith ("wait "))
			Thread.Sleep (TimeSpan.FromSeconds (double.Parse (line [5..], CultureInfo.InvariantCulture)));
		else
			commands.Enqueue (line);
	// End of input queues quit, so the program ends after the earlier commands.
	commands.Enqueue ("quit");
}) { IsBackground = true }.Start ();

var clock = Stopwatch.StartNew ();
for (long frame = 1; ; frame++) {
	// Commands up to the next input; that input is seen by the next frame.
	for (bool input = false; !input && commands.TryDequeue (out string line);) {
		string[] words = line.Split (' ', 2);
		// Only tap, key and click end the batch, since input is cleared after each frame and a
		// second one would overwrite the first; show and unknown words take no frame.
		input = words [0] is "tap" or "key" or "click";
		switch (words [0]) {
		case "tap":
			// Invariant culture, so "648.5" parses the same in every locale.
			float[] xy = words [1].Split (' ').Select (w => float.Parse (w, CultureInfo.InvariantCulture)).ToArray ();
			Input.Tap (xy [0], xy [1]);
			break;
		case "key":
			Input.Hold (words [1]);
			break;
		case "click":
			GUI.clicked = words [1];
			break;
		case "show":
			Show ();
			break;
		case "quit":
			// Returning from the top-level statements ends the program; the reader thread is a
			// background thread and does not keep it alive.
			return;
		default:
			Console.WriteLine ("commands: tap X Y, key NAME, click LABEL, wait SECONDS, show, quit");
			break;
		}
	}
	Engine.Frame ();
	// Frame n is due n × 20 ms after the start; sleeping only the remainder holds 50 frames a
	// second, and a late frame sleeps 0 so the next ones catch up.
	Thread.Sleep ((int)Math.Max (0, frame * 20 - clock.ElapsedMilliseconds));
}

static void Show ()
{
	// Colours match by exact equality; any other colour is printed with its ToString.
	var colours = new Dictionary<Color, string> {
		[Color.white] = "white", [Color.red] = "red", [Color.yellow] = "yellow", [Color.blue] = "blue",
		[Color.green] = "green", [Color.magenta] = "magenta", [Color.cyan] = "cyan", [Color.black] = "black"
	};
	Console.WriteLine ($"scene {Application.loadedLevelName}, time scale {Time.timeScale}");
	foreach (GameObject o in Engine.objects) {
		Vector3 p = o.transform.position;
		string line = $"  {o.name} at ({p.x}, {p.y}, {p.z})";
		// Only objects with a collider can be hit by a tap, so only they get the screen point to
		// type after "tap".
		if (o.GetComponent (typeof(Collider)) != null) {
			Vector3 s = Camera.main.WorldToScreenPoint (p);
			line += $", screen {s.x} {s.y}";
		}
		if (o.GetComponent (typeof(Renderer)) is Renderer r)
			line += $", {colours.GetValueOrDefault (r.material.color, r.material.color.ToString ())}, {(r.enabled ? "shown" : "hidden")}";
		if (o.GetComponent (typeof(TextMesh)) is TextMesh t)
			line += $", \"{t.text}\"";
		Console.WriteLine (line);
	}
	// The controls drawn in the last frame; a button label listed here is what "click LABEL" can
	// press.
	Console.WriteLine ("  gui: " + string.Join (", ", GUI.drawn));
}
