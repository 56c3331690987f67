/*
 * A button that, on touch or click, clears colore_sfera's loss and win flags, restarts time and,
 * through the shared press flag, destroys each tasto.
 */
using System;
using UnityEngine;

[Serializable]
public class tasto : MonoBehaviour
{
	
	[NonSerialized]
	public static bool press;
	static tasto ()
	{
		press = false;
	}
	
	public virtual void  Start ()
	{
		
	}
	
	public virtual void  Update ()
	{
		if (Input.touchCount == 1) {
			// Single touch
			if (Input.GetTouch (0).phase == TouchPhase.Began) {
				// Touch has began
				Ray ray;
				RaycastHit hit;
				ray = Camera.main.ScreenPointToRay (Input.GetTouch (0).position);
				// Touches are raycast against this object's collider up to 100 units and routed to
				// OnMouseUp, so touch and click act alike.
				if ((bool)collider)
					if (collider.Raycast (ray, out hit, 100))
						OnMouseUp ();
			}
		}
		if (press == true)
			Destroy (gameObject);
	}
	
	public static void  tastoP ()
	{
		colore_sfera.perd2 = false;
		colore_sfera.vitt = false;
		Time.timeScale = 1;
	}
	
	public virtual void  OnMouseUp ()
	{
		press = true;
		tastoP ();
	}
}
