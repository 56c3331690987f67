using System;
using UnityEngine;

//SERVE A FAR GALLEGGIARE LA SFERA; colore_sfera SEGNA SE IL SUO COLORE E' QUELLO DA TOCCARE
[Serializable]
public class Galleggiamento : MonoBehaviour
{
	public bool IsTarget;
}
