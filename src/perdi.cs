/*
 * Shows the end of a lost round. When colore_sfera raises perd, Update spawns the prefab at the
 * spawn_point_tasto child (except in Live Flush), shows the finish child, sets finish and stops
 * time. It then clears perd, so this happens once.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class perdi : MonoBehaviour
{
    public virtual void Main()
    {
    }
    
    public  Transform prefab;
    
    public System.Object flagdata;
    
    public System.Object secretKey;
    
    public System.Object addScoreUrl;
    
    public System.Object highscoreUrl;
    
    public System.Object multiUrl;
    
    public System.Object highscore_url;
    
    public string hash;
    
    public System.Object returnMPURL;
    
    public string return_opps;
    
    [NonSerialized]
    public static  bool finish;
    
    public perdi()
    {
    }
    
    public virtual void Start()
    {
        // finish is static and outlives a scene load, so Start clears it.
        finish = false;
        secretKey = "SECRET_KEY_PLACEHOLDER";
        addScoreUrl = "http://scores.example/Unity/addscore.php?";
        highscoreUrl = "http://scores.example/Unity/display.php";
        multiUrl = "http://scores.example/Unity/addscoremp.php?";
        returnMPURL = "http://scores.example/Unity/return.php?";
        flagdata = true;
    }
    
    public virtual void Update()
    {
        if (colore_sfera.perd == true)
        {
            if (!(Application.loadedLevelName == "Live Flush"))
            {
                UnityEngine.Object.Instantiate(prefab, this.transform.Find("spawn_point_tasto").transform.position, Quaternion.identity);
            }
            this.transform.Find("finish").renderer.enabled = true;
            finish = true;
            colore_sfera.perd = false;
            Time.timeScale = 0;
        }
        // This runs every frame, including the frame that just set the time scale to 0, so time
        // stays stopped only while Pausa.paused is true.
        if (Pausa.paused == false)
        {
            Time.timeScale = 1;
        }
    }
}
