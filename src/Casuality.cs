using System;
using UnityEngine;

/// <summary>
/// Chance event: on a recolour tick, one time in eight, every ball turns black until the balls clear
/// allblack at their next tick.
/// </summary>
[Serializable]
public class Casuality : MonoBehaviour
{
	[NonSerialized]
	public static bool allblack;
	
	public virtual void FixedUpdate ()
	{
		if (Mathf.Round (Time.fixedTime / Time.fixedDeltaTime) % Mathf.Round (3 / Time.fixedDeltaTime) == 0 && UnityEngine.Random.Range (0, 8) == 0)
			allblack = true;
	}
}
