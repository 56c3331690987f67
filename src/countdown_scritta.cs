/*
 * Shows a looping 1:30 countdown in the current target colour. It is hidden in Live Flush and once
 * the round is lost. It keeps its own t, secondi and minuti like countdown, but on reaching zero
 * it restarts instead of ending the round.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class countdown_scritta : MonoBehaviour
{
    public virtual void Main()
    {
    }
    
    public  float t;
    
    /// <summary>
    /// Holds 1 until the first Update sets it.
    /// </summary>
    [NonSerialized]
    public static  float ellapsed = 1;
    
    public  float secondi;
    
    public  float minuti;
    
    public countdown_scritta()
    {
        secondi = 30f;
        minuti = 1f;
    }
    
    public virtual void Start()
    {
        if (Application.loadedLevelName == "Live Flush")
        {
            this.transform.renderer.enabled = false;
        }
        t = Time.time;
    }
    
    public virtual void Update()
    {
        if (Application.loadedLevelName == "Crazy Flush")
        {
            this.renderer.material.color = scritta_colore_crazy.colore_col;
        }
        else
        {
            
            this.renderer.material.color = scritta_colore.colore_col;
        }
        ellapsed = Mathf.Ceil(secondi - (Time.time - t));
        if (!(ellapsed > 0) && !(minuti <= 0))
        {
            minuti -= 1;
            secondi += 60;
            // Recomputed after the carry so that this frame uses the new minute. For example, 30.2
            // s after t the value is 0, so minuti becomes 0, secondi becomes 90, and ellapsed
            // becomes ceil(59.8) = 60.
            ellapsed = Mathf.Ceil(secondi - (Time.time - t));
        }
        // At zero with no minutes left, the countdown starts again from 1:30.
        if (!(ellapsed > 0) && minuti == 0)
        {
            secondi = 30f;
            minuti = 1f;
            // Start resets t, so the next frame counts from now; in Live Flush it also hides the
            // text again.
            this.Start();
        }
        if (!colore_sfera.perd2)
        {
            if (!colore_sfera.vitt)
            {
                ((TextMesh)this.GetComponent(typeof(TextMesh))).text = minuti.ToString();
                if (!(ellapsed >= 10))
                {
                    ((TextMesh)this.GetComponent(typeof(TextMesh))).text = ((TextMesh)this.GetComponent(typeof(TextMesh))).text + (":0" + ellapsed);
                }
                else
                {
                    
                    ((TextMesh)this.GetComponent(typeof(TextMesh))).text = ((TextMesh)this.GetComponent(typeof(TextMesh))).text + (":" + ellapsed);
                }
            }
        }
        else
        {
            this.transform.renderer.enabled = false;
        }
    }
}
