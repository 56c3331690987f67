/*
 * Hides this text at start. When the shared tasto.press flag is set, it clears the flag and
 * reloads the current scene; the static flag keeps its value across the reload, so it is cleared
 * before loading.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class colore_scrittaWIN : MonoBehaviour
{
    public virtual void Main()
    {
    }
    
    public virtual void Start()
    {
        this.transform.renderer.enabled = false;
        this.renderer.material.color = Color.white;
    }
    
    public virtual void Update()
    {
        if (tasto.press == true)
        {
            tasto.press = false;
            this.transform.renderer.enabled = false;
            Application.LoadLevel(Application.loadedLevel);
        }
    }
}
