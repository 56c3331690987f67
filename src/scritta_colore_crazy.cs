using System;
using UnityEngine;

/// <summary>
/// Crazy Flush's target text: it picks, shows and renews the target as scritta_colore does, and shares its
/// statics colore and colore_col.
/// </summary>
[Serializable]
public class scritta_colore_crazy : scritta_colore
{
}
