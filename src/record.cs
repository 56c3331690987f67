/*
 * Colours the text yellow and shows the saved best score for the loaded level, read from the
 * PlayerPrefs key that score updates.
 */
using System;
using UnityEngine;

[Serializable]
public class record : MonoBehaviour
{
	
	public record ()
	{
	}
	
	public virtual void Start ()
	{
		renderer.material.color = Color.yellow;
		// A key that has never been saved reads as 0; levels other than these three keep the
		// mesh's own text.
		if (Application.loadedLevelName == "Infinite Flush") {
			((TextMesh)GetComponent (typeof(TextMesh))).text = "record: " + PlayerPrefs.GetInt ("HScore_INF");
		}
		if (Application.loadedLevelName == "Frenzy Flush") {
			((TextMesh)GetComponent (typeof(TextMesh))).text = "record: " + PlayerPrefs.GetInt ("HScore_FRZ");
		}
		if (Application.loadedLevelName == "Crazy Flush") {
			((TextMesh)GetComponent (typeof(TextMesh))).text = "record: " + PlayerPrefs.GetInt ("HScore_CRZ");
		}
	}
	
	public virtual void Update ()
	{
	}
}
