/*
 * When colore_sfera.vitt is set, spawns prefab at the child "spawn_point_tasto" and shows the
 * "win" child.
 */
using System;
using UnityEngine;

//SERVE A CREARE IL TASTO RIPROVA SE VINCI
[Serializable]
public class vinci : MonoBehaviour
{
	
	public Transform prefab;
	
	public vinci ()
	{
	}
	
	public virtual void  Start ()
	{
		
	}
	
	
	public virtual void  Update ()
	{
		if (colore_sfera.vitt) {
			Instantiate (prefab, transform.Find ("spawn_point_tasto").transform.position, Quaternion.identity);
			transform.Find ("win").renderer.enabled = true;
			// Clearing the flag makes this fire once per win.
			colore_sfera.vitt = false;
		}
	}
}
