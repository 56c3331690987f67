/*
 * Shows the first life icon, the last one lost. It destroys itself once alive is false or inv is
 * true, and at once in Live Flush; colore_sfera clears alive on the third lost life.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class life1 : MonoBehaviour
{
    public virtual void Main()
    {
        alive = true;
        inv = false;
    }
    
    [NonSerialized]
    public static  bool alive;
    
    [NonSerialized]
    public static  bool inv;
    
    public life1()
    {
    }
    
    public virtual void Start()
    {
        if (Application.loadedLevelName == "Live Flush")
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }
    
    public virtual void Update()
    {
        if (!alive || inv)
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }
}
