/*
 * Draws a fixed loader box in the immediate-mode GUI with one button, which loads the scene at
 * build index 1.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class controlli_touch : MonoBehaviour
{
    public virtual void Main()
    {
    }
    
    public controlli_touch()
    {
    }
    
    public virtual void OnGUI()
    {
        GUI.Box(new Rect(10, 10, 100, 90), "Loader Menu");
        if (GUI.Button(new Rect(20, 40, 80, 20), "Level 1"))
        {
            Application.LoadLevel(1);
        }
    }
}
