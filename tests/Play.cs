// Plays the example's scenes through the stand-in's frame loop, one frame at a time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

static class Play
{
	static Play () => Scenes.Register ();

	public static void Open (string scene, int seed = 1)
	{
		UnityEngine.Random.InitState (seed);
		Engine.Load (Array.IndexOf (Scenes.names, scene));
		Engine.Frame ();
	}

	public static void Frames (int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame ();
	}

	// Runs to the frame of the next recolour tick.
	public static void NextTick ()
	{
		for (int frame = 0; frame == 0 || Time.fixedTime % 3 != 0; frame++) {
			Assert.True (frame < 150, "time stands still");
			Engine.Frame ();
		}
	}

	public static IEnumerable<GameObject> Balls => Engine.objects.Where (o => o.name.StartsWith ("Ball"));

	// Waits tick by tick for a ball the test wants; it keeps its colour for the next 148 frames.
	public static GameObject Ball (Func<GameObject, bool> wanted)
	{
		for (int tick = 0; tick < 100; tick++) {
			NextTick ();
			Engine.Frame ();
			if (Balls.FirstOrDefault (wanted) is GameObject ball)
				return ball;
		}
		throw new Exception ("no such ball");
	}

	// Runs frames until what the other player sent is seen.
	public static void Until (Func<bool> seen)
	{
		for (int frame = 0; !seen (); frame++) {
			Assert.True (frame < 500, "nothing came");
			Thread.Sleep (10);
			Engine.Frame ();
		}
	}

	public static void Tap (GameObject o)
	{
		Vector3 p = Camera.main.WorldToScreenPoint (o.transform.position);
		Input.Tap (p.x, p.y);
		Engine.Frame ();
	}

	public static void Click (string label)
	{
		GUI.clicked = label;
		Engine.Frame ();
	}

	public static Renderer Renderer (GameObject o) => (Renderer)o.GetComponent (typeof(Renderer));
	public static Color Colour (GameObject o) => Renderer (o).material.color;
	public static bool Shown (string name) => Renderer (GameObject.Find (name)).enabled;
	public static string Text (string name) => ((TextMesh)GameObject.Find (name).GetComponent (typeof(TextMesh))).text;
	public static float Y (GameObject o) => o.transform.position.y;

	public static readonly Dictionary<string, Color> colours = new Dictionary<string, Color> {
		["white"] = Color.white, ["red"] = Color.red, ["yellow"] = Color.yellow, ["blue"] = Color.blue,
		["green"] = Color.green, ["magenta"] = Color.magenta, ["cyan"] = Color.cyan, ["black"] = Color.black
	};

	public static Color Target => colours [Text ("target")];
	public static int Score => int.Parse (Text ("score").Substring ("score: ".Length));
}
