using System;
using UnityEngine;

//SERVE A CREARE LA FRASE CHE AVVERTE DELLA VITTORIA
[Serializable]
public class vittoria : MonoBehaviour
{
	
	public Transform prefab;
	public bool flag;
	
	public vittoria ()
	{
		
	}
	
	public virtual void  Start ()
	{
		flag = true;
	}
	
	
	public virtual void  Update ()
	{
		// flag allows a single message per scene, even if vitt is set again.
		if (colore_sfera.vitt && flag) {
			colore_sfera.vitt = false;
			flag = false;
			Instantiate (prefab, transform.Find ("scritta").transform.position, Quaternion.identity);
		}
	}
}
