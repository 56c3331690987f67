using System;
using UnityEngine;

//GALLEGGIAMENTO DELLA SFERA: colore_sfera VI SEGNA SE IL SUO COLORE E' QUELLO DA TOCCARE
[Serializable]
public class Galleggiamento : MonoBehaviour
{
	public bool IsTarget;
}
