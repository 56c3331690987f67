/*
 * Shows a two-page tutorial over the game. Page one shows with time stopped, then a blank step
 * with time running, then page two with time stopped again; the third tap loads the scene at build
 * index 0. The static flag holds the current step, Update advances it, and OnGUI and windowFunc
 * both read it.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Tutorial : MonoBehaviour
{
    public virtual void Main()
    {
    }
    
    public Texture2D Frase1;
    
    public Texture2D Frase2;
    
    [NonSerialized]
    public static  int flag;
    
    public Rect windowsRect;
    
    public Rect windowsnull;
    
    static Tutorial()
    {
    }
    
    public Tutorial()
    {
    }
    
    public virtual void Start()
    {
        windowsnull = new Rect(0, 0, 0, 0);
        // The page starts 1/18 of the screen width from the left and 1/5 of the height down, and
        // is full width and two thirds of the height tall; on an 1800 by 900 screen that gives x
        // 100, y 180 and a size of 1800 by 600.
        windowsRect = new Rect(Screen.width / 18, Screen.height / 5, Screen.width, Screen.height / 1.50f);
        this.guiText.material.color = Color.white;
        flag = 0;
    }
    
    /// <summary>
    /// GUI.Window calls this to draw the window's contents. Here it only sets the time scale: time
    /// stops on steps 0 and 2 and runs on step 1.
    /// </summary>
    public virtual void windowFunc(int id)
    {
        if (flag == 0)
        {
            Time.timeScale = 0;
        }
        else if (flag == 1)
        {
            Time.timeScale = 1;
        }
        else if (flag == 2)
        {
            Time.timeScale = 0;
        }
    }
    
    public virtual void OnGUI()
    {
        if (flag == 0)
        {
            // The Rect returned by GUI.Window is stored back, so the next frame draws the window
            // where this one left it.
            windowsRect = GUI.Window(0, windowsRect, this.windowFunc, Frase1, string.Empty);
        }
        if (flag == 2)
        {
            windowsRect = GUI.Window(0, windowsRect, this.windowFunc, Frase2, string.Empty);
        }
        if (flag == 1)
        {
            // Step 1 still draws a zero-size window so that windowFunc runs and sets the time
            // scale back to 1.
            GUI.Window(0, windowsnull, this.windowFunc, string.Empty);
        }
    }
    
    public virtual void Update()
    {
        // A tap turns to the next page.
        if (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began)
        {
            flag++;
        }
        // A third tap, taking flag to 3, ends the tutorial.
        if (flag >= 3)
        {
            Application.LoadLevel(0);
        }
    }
}
