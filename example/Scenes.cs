// The scenes as the host would load them: each builds in code the objects that its scene file would hold.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// The position in this array is the scene index that Engine.Load takes, because Register adds
	/// the scenes in this order.
	/// </summary>
	public static readonly string[] names = { "Menu", "Infinite Flush", "Frenzy Flush", "Crazy Flush", "Live Flush", "Tutorial" };

	public static void Register ()
	{
		Engine.Scene (names [0], () => Make ("menu", 0, 0, null, new controlli_touch ()));
		// The range 1..5 excludes its end, so it covers Infinite, Frenzy, Crazy and Live Flush;
		// each lambda captures its own mode, as foreach gives a fresh variable per pass.
		foreach (string mode in names [1..5])
			Engine.Scene (mode, () => Field (mode));
		// The tutorial is an Infinite Flush field with the tutorial overlay added on top.
		Engine.Scene (names [5], () => {
			Field ("Infinite Flush");
			Make ("tutorial", 0, 0, null, new GUIText (), new Tutorial { Frase1 = new Texture2D { name = "Frase1" }, Frase2 = new Texture2D { name = "Frase2" } });
		});
	}

	/// <summary>
	/// The GameObject constructor adds the object to Engine.objects, so this belongs inside a
	/// scene's build action, which Engine.Load runs after clearing the old objects.
	/// </summary>
	static GameObject Make (string name, float x, float y, Transform parent, params Component[] components)
	{
		var o = new GameObject (name, parent);
		o.transform.position = new Vector3 (x, y, 0);
		foreach (Component c in components)
			o.AddComponent (c);
		return o;
	}

	// A GameObject kept outside the scene, for Instantiate.
	static Transform Prefab (string name, params Component[] components)
	{
		GameObject o = Make (name, 0, 0, null, components);
		// Out of Engine.objects, the prefab never gets Main, Start or updates and GameObject.Find
		// cannot see it; only Instantiate's clones join the scene.
		Engine.objects.Remove (o);
		return o.transform;
	}

	static void Field (string mode)
	{
		// Only Live Flush goes without the record display and the rules object.
		bool single = mode != "Live Flush";
		GameObject anchor = Make ("camera anchor", 0, 6, null);
		// Moved back to z -10 after Make placed it at z 0, so rays cast along +z from the camera
		// meet the balls at z 0 ahead of it.
		anchor.transform.position = new Vector3 (0, 6, -10);
		Make ("camera", 0, 0, null, new Camera (), new FollowTransform { targetTransform = anchor.transform });
		// At the surface (scored), a little lower (recoloured only), deep (left alone).
		float[] heights = { 7, 6, 4.5f, 7, 6, 4.5f };
		for (int i = 0; i < 6; i++) {
			// Balls sit 3 units apart, from Ball1 at x -7.5 to Ball6 at x 7.5.
			GameObject ball = Make ("Ball" + (i + 1), 3 * i - 7.5f, heights [i], null, new Renderer (), new Collider (), new Rigidbody (), new NetworkView (), new colore_sfera (), new Galleggiamento ());
			// The bomb parts are children of the ball, so removing the ball removes them too; they
			// sit 0.5 and 0.7 above its centre.
			Make ("BombTop", 3 * i - 7.5f, heights [i] + 0.5f, ball.transform, new Renderer ());
			Make ("BombWick", 3 * i - 7.5f, heights [i] + 0.7f, ball.transform, new Renderer ());
		}
		// One retry prefab serves both the lose object and the win object.
		Transform retry = Prefab ("retry", new TextMesh { text = "retry" }, new Collider (), new tasto ());
		GameObject end = Make ("end", 0, 10, null, new perdi { prefab = retry });
		Make ("finish", 0, 10, end.transform, new TextMesh { text = "you LOSE!" }, new Renderer (), new colore_scrittaLOSE ());
		Make ("spawn_point_tasto", 0, 9, end.transform);
		Make ("target", -6, 10, null, new TextMesh (), new Renderer (), mode == "Crazy Flush" ? new scritta_colore_crazy () : new scritta_colore ());
		Make ("target countdown", -6, 9.5f, null, new TextMesh (), new Renderer (), new countdown_scritta ());
		Make ("score", 6, 10, null, new TextMesh (), new Renderer (), new NetworkView (), new score ());
		if (single)
			Make ("record", 6, 9.5f, null, new TextMesh (), new Renderer (), new record ());
		Make ("time", 6, 9, null, new TextMesh (), new Renderer (), new timer ());
		// Every mode but Infinite Flush gets a round clock.
		if (mode != "Infinite Flush")
			Make ("clock", 0, 9.5f, null, new TextMesh (), new Renderer (), new countdown ());
		// Three lives side by side at x -8, -7.5 and -7.
		Make ("life1", -8, 9, null, new Renderer (), new life1 ());
		Make ("life2", -7.5f, 9, null, new Renderer (), new life2 ());
		Make ("life3", -7, 9, null, new Renderer (), new life3 ());
		GameObject winner = Make ("vinci", 0, 10, null, new vinci { prefab = retry });
		Make ("win", 0, 10, winner.transform, new TextMesh { text = "you WIN!" }, new Renderer (), new colore_scrittaWIN ());
		Make ("spawn_point_tasto", 0, 9, winner.transform);
		// The win text prefab, like retry, is kept out of the scene and only cloned.
		GameObject victory = Make ("vittoria", 0, 10, null, new vittoria { prefab = Prefab ("win text", new TextMesh { text = "you WIN!" }, new Renderer ()) });
		Make ("scritta", 0, 10, victory.transform);
		if (single)
			Make ("rules", 0, 0, null, new exit_recordsave (), new Casuality ());
		Make ("pause", 0, 0, null, new Pausa ());
	}
}
