using System;
using Boo.Lang.Runtime;
using UnityEngine;

/// <summary>
/// Third life icon, the first to go; it is removed when alive goes false and is never shown in Live
/// Flush.
/// </summary>
[Serializable]
public class life3 : MonoBehaviour
{
    public virtual void Main()
    {
        alive = true;
    }
    
    [NonSerialized]
    public static  bool alive;
    
    public virtual void Start()
    {
        if (Application.loadedLevelName == "Live Flush")
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }
    
    public virtual void Update()
    {
        if (!alive)
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }
}
