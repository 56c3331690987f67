/*
 * Counts down from 1:30 in a TextMesh and ends the round when time runs out. Seconds are counted
 * from t, which Start sets; when they reach 0, a minute moves into secondi. About a second after
 * 0:00, all three life flags are cleared and lifelost is set to 3, which colore_sfera turns into a
 * loss.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class countdown : MonoBehaviour
{
    public virtual void Main()
    {
    }
    
    public  float t;
    
    [NonSerialized]
    public static  float ellapsed;
    
    public  float secondi;
    
    public  float minuti;
    
    public countdown()
    {
        secondi = 30f;
        minuti = 1f;
    }
    
    public virtual void Start()
    {
        t = Time.time;
    }
    
    public virtual void Update()
    {
        // Ceil keeps whole seconds: 30.2 s after t, with secondi at 30, ceil(-0.2) gives 0.
        ellapsed = Mathf.Ceil(secondi - (Time.time - t));
        if (!(ellapsed > 0) && !(minuti <= 0))
        {
            minuti -= 1;
            secondi += 60;
        }
        if (!(ellapsed > -1) && minuti == 0)
        {
            ellapsed = 0;
            life1.alive = false;
            life2.alive = false;
            life3.alive = false;
            colore_sfera.lifelost = 3;
        }
        if (!colore_sfera.perd2)
        {
            if (!colore_sfera.vitt)
            {
                ((TextMesh)this.GetComponent(typeof(TextMesh))).text = "time: " + minuti;
                if (!(ellapsed >= 10))
                {
                    ((TextMesh)this.GetComponent(typeof(TextMesh))).text += ":0" + ellapsed;
                }
                else
                {
                    
                    ((TextMesh)this.GetComponent(typeof(TextMesh))).text += ":" + ellapsed;
                }
            }
        }
        else
        {
            this.renderer.material.color = Color.yellow;
        }
    }
}
