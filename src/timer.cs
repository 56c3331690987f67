/*
 * Measures scaled seconds since Start into the static ellapsed and, in "Infinite Flush" before a
 * loss, shows them as minutes and seconds; after a loss the text turns yellow.
 */
using System;
using UnityEngine;

//SERVE A GESTIRE IL TEMPO DEL GIOCO
[Serializable]
public class timer : MonoBehaviour
{
	public float t;
	[NonSerialized]
	public static float ellapsed;
	
	public timer ()
	{
	}
	
	public virtual void  Start ()
	{
		t = Time.time;
	}
	
	
	public virtual void  Update ()
	{
		ellapsed = Time.time - t;
		if (!colore_sfera.perd2 && Application.loadedLevelName == "Infinite Flush") {
			int minutes = (int)(ellapsed / 60);
			// Seconds are padded to two digits: 65.3 gives "time: 1:05", and 75.9 gives "time:
			// 1:15".
			int seconds = (int)(ellapsed % 60);
			((TextMesh)GetComponent (typeof(TextMesh))).text = "time: " + minutes + ":";
			if (seconds < 10)
				((TextMesh)GetComponent (typeof(TextMesh))).text += "0" + seconds;
			else
				((TextMesh)GetComponent (typeof(TextMesh))).text += seconds;
		}
		if (colore_sfera.perd2)
			renderer.material.color = Color.yellow;
	}
}
