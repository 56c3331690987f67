using System;
using UnityEngine;

//SERVE A DIRE QUALE PARTE E' DA CONTROLLARE NEI LIMITI DEL CAMMINO DA SEGUIRE
[Serializable]
public class Boundary
{
	public Vector2 min;
	
	public Vector2 max;
	
	/// <summary>
	/// Both corners start at the origin until set in the inspector.
	/// </summary>
	public Boundary ()
	{
		min = Vector2.zero;
		max = Vector2.zero;
	}
}
