/*
 * When Escape is held, stores gal plus 20 as the record for the current mode if it beats the saved
 * one. The keys are HScore_INF, HScore_FRZ and HScore_CRZ; other scenes save nothing.
 */
using System;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class exit_recordsave : MonoBehaviour
{
    public virtual void Main()
    {
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
        if (Input.GetKey("escape"))
        {
            if (Application.loadedLevelName == "Infinite Flush")
            {
                // GetInt gives 0 for a missing key, so the first positive result is saved. Holding
                // the key writes again only if the score has grown.
                if (PlayerPrefs.GetInt("HScore_INF") < colore_sfera.gal + 20)
                {
                    PlayerPrefs.SetInt("HScore_INF", colore_sfera.gal + 20);
                }
            }
            if (Application.loadedLevelName == "Frenzy Flush")
            {
                if (PlayerPrefs.GetInt("HScore_FRZ") < colore_sfera.gal + 20)
                {
                    PlayerPrefs.SetInt("HScore_FRZ", colore_sfera.gal + 20);
                }
            }
            if (Application.loadedLevelName == "Crazy Flush")
            {
                if (PlayerPrefs.GetInt("HScore_CRZ") < colore_sfera.gal + 20)
                {
                    PlayerPrefs.SetInt("HScore_CRZ", colore_sfera.gal + 20);
                }
            }
        }
    }
}
