/*
 * Picks the colour the player must match, writes its name on this text mesh tinted in that colour,
 * and publishes it through the static colore and colore_col for other scripts. Outside "Live
 * Flush" the pick is random at start and is redrawn every frame while countdown_scritta.ellapsed
 * is not above zero; in "Live Flush" the server gets red and a client blue. Update also hides the
 * text and freezes game time once colore_sfera reports a loss or a win.
 */
using System;
using UnityEngine;


[Serializable]
public class scritta_colore : MonoBehaviour
{
	
	
	/// <summary>
	/// These are static, so they are shared by every instance and hold whatever the most recent
	/// scritta_colore wrote.
	/// </summary>
	[NonSerialized]
	public static string colore;
	[NonSerialized]
	public static Color colore_col;
	public int diff;
	public Color target;
	public int num;
	public System.Object Sendtarget;
	
	public System.Object SendColor;
	
	public System.Object SendColore;
	public System.Object SendText;
	
	public scritta_colore ()
	{
		
	}
	
	public virtual void  Start ()
	{
		if (Application.loadedLevelName != "Live Flush") {
			diff = 7;
			// Random.Range with int bounds excludes the maximum, so num is 0 to 6 and each value
			// below maps to one of seven colours; for example 3 gives blue.
			num = (int)Mathf.Round (UnityEngine.Random.Range (0, diff));
			if (num == 0) {
				target = Color.white;
				colore_col = Color.white;
				colore = "white";
				((TextMesh)GetComponent (typeof(TextMesh))).text = "white";
				
			}
			if (num == 1) {
				target = Color.red;
				colore_col = Color.red;
				colore = "red";
				((TextMesh)GetComponent (typeof(TextMesh))).text = "red";
				
			}
			if (num == 2) {
				target = Color.yellow;
				colore_col = Color.yellow;
				colore = "yellow";
				((TextMesh)GetComponent (typeof(TextMesh))).text = "yellow";
				
			}
			if (num == 3) {
				target = Color.blue;
				colore_col = Color.blue;
				colore = "blue";
				((TextMesh)GetComponent (typeof(TextMesh))).text = "blue";
				
			}
			if (num == 4) {
				target = Color.green;
				colore_col = Color.green;
				colore = "green";
				((TextMesh)GetComponent (typeof(TextMesh))).text = "green";
				
			}
			if (num == 5) {
				target = Color.magenta;
				colore_col = Color.magenta;
				colore = "magenta";
				((TextMesh)GetComponent (typeof(TextMesh))).text = "magenta";
				
			}
			if (num == 6) {
				target = Color.cyan;
				colore_col = Color.cyan;
				colore = "cyan";
				((TextMesh)GetComponent (typeof(TextMesh))).text = "cyan";
				
			}
			// The word is drawn in the very colour it names.
			renderer.material.color = colore_col;
		} else if (Network.isServer) {
			target = Color.red;
			colore_col = Color.red;
			colore = "red";
			((TextMesh)GetComponent (typeof(TextMesh))).text = "red";
			renderer.material.color = colore_col;
		} else {
			target = Color.blue;
			colore_col = Color.blue;
			colore = "blue";
			((TextMesh)GetComponent (typeof(TextMesh))).text = "blue";
			renderer.material.color = colore_col;
		}
	}

	public virtual void Update ()
	{
		// A timeScale of 0 stops scaled time, timer's clock included, until tasto.tastoP sets it
		// back to 1.
		if (colore_sfera.perd2 == true || colore_sfera.vitt == true) {
			transform.renderer.enabled = false;
			Time.timeScale = 0;
		}
		
		// This redraws every frame while the condition holds, so the shown colour can change each
		// frame until countdown_scritta.ellapsed rises above zero.
		if (Application.loadedLevelName != "Live Flush" && !(countdown_scritta.ellapsed > 0)) {
			diff = 7;
			num = (int)Mathf.Round (UnityEngine.Random.Range (0, diff));
			if (num == 0) {
				target = Color.white;
				colore_col = Color.white;
				colore = "white";
				((TextMesh)GetComponent (typeof(TextMesh))).text = "white";
			}
			if (num == 1) {
				target = Color.red;
				colore_col = Color.red;
				colore = "red";
				((TextMesh)GetComponent (typeof(TextMesh))).text = "red";
			}
			if (num == 2) {
				target = Color.yellow;
				colore_col = Color.yellow;
				colore = "yellow";
				((TextMesh)GetComponent (typeof(TextMesh))).text = "yellow";
			}
			if (num == 3) {
				target = Color.blue;
				colore_col = Color.blue;
				colore = "blue";
				((TextMesh)GetComponent (typeof(TextMesh))).text = "blue";
			}
			if (num == 4) {
				target = Color.green;
				colore_col = Color.green;
				colore = "green";
				((TextMesh)GetComponent (typeof(TextMesh))).text = "green";
			}
			if (num == 5) {
				target = Color.magenta;
				colore_col = Color.magenta;
				colore = "magenta";
				((TextMesh)GetComponent (typeof(TextMesh))).text = "magenta";
			}
			if (num == 6) {
				target = Color.cyan;
				colore_col = Color.cyan;
				colore = "cyan";
				((TextMesh)GetComponent (typeof(TextMesh))).text = "cyan";
			}
			renderer.material.color = colore_col;
		}
	}
}
