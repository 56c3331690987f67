using System;
using UnityEngine;

/// <summary>
/// Pause button: it stops time while paused; perdi sets the time scale back to 1 once paused is false.
/// </summary>
[Serializable]
public class Pausa : MonoBehaviour
{
	[NonSerialized]
	public static bool paused;
	
	public virtual void Start ()
	{
		// Flag is static, so a reloaded scene must not start paused.
		paused = false;
	}
	
	public virtual void OnGUI ()
	{
		if (GUI.Button (new Rect (10, 10, 80, 20), paused ? "resume" : "pause")) {
			paused = !paused;
			if (paused)
				Time.timeScale = 0;
		}
	}
}
