using System;
using UnityEngine;

//SERVE A SCORRER I PUNTEGGI DEI GIOCATORI
[Serializable]
public class score : MonoBehaviour
{
	public System.Object flagdata;
	public System.Object secretKey;
	
	// This is the php file we'll use to send a high score to the server
	public System.Object addScoreUrl;
	
	// This is the php file that will display the high scores
	public System.Object highscoreUrl;
	
	public System.Object multiUrl;
	
	public System.Object highscore_url;
	
	public System.Object hash;
	
	public score ()
	{
		
	}
	
	/// <summary>
	/// Setting flagdata true here lets the first loss after the scene starts post one score.
	/// </summary>
	public virtual void  Start ()
	{
		//Change this to anything
		secretKey = "SECRET_KEY_PLACEHOLDER";
		// Edit this if you copy the files to a different directory
		addScoreUrl = "http://scores.example/Unity/addscore.php?";
		highscoreUrl = "http://scores.example/Unity/display.php";
		multiUrl = "http://scores.example/Unity/addscoremp.php?";
		flagdata = true;
	}
	
	
	public virtual void  Update ()
	{
		// While playing, the label shows gal as is; every score reported after a loss is gal plus
		// 20.
		if (!colore_sfera.perd2) {
			((TextMesh)GetComponent (typeof(TextMesh))).text = "score: " + colore_sfera.gal;
		} else {
			if (Application.loadedLevelName == "Infinite Flush") {
				// This branch runs every frame after perd2, so flagdata limits the upload to once.
				if ((bool)flagdata) {
					StartCoroutine_Auto (postScore ("infinite", colore_sfera.gal + 20));
					flagdata = false;
				}
				// The stored best only ever grows, so repeating this check each frame keeps the
				// larger value.
				if (PlayerPrefs.GetInt ("HScore_INF") < colore_sfera.gal + 20)
					PlayerPrefs.SetInt ("HScore_INF", colore_sfera.gal + 20);
			}
			if (Application.loadedLevelName == "Frenzy Flush") {
				if ((bool)flagdata) {
					StartCoroutine_Auto (postScore ("frenzy", colore_sfera.gal + 20));
					flagdata = false;
				}
				if (PlayerPrefs.GetInt ("HScore_FRZ") < colore_sfera.gal + 20)
					PlayerPrefs.SetInt ("HScore_FRZ", colore_sfera.gal + 20);
			}
			if (Application.loadedLevelName == "Crazy Flush") {
				if ((bool)flagdata) {
					StartCoroutine_Auto (postScore ("crazy", colore_sfera.gal + 20));
					flagdata = false;
				}
				if (PlayerPrefs.GetInt ("HScore_CRZ") < colore_sfera.gal + 20)
					PlayerPrefs.SetInt ("HScore_CRZ", colore_sfera.gal + 20);
			}
			if (Application.loadedLevelName == "Live Flush" && ((bool)flagdata)) {
				StartCoroutine_Auto (postScore ("live", colore_sfera.gal + 20));
				flagdata = false;
			}
			// Client and server both send their score to the others, every frame while perd2
			// holds.
			if (Application.loadedLevelName == "Live Flush" && Network.isClient)
				networkView.RPC ("SyncScore", RPCMode.Others, colore_sfera.gal + 20);
			if (Application.loadedLevelName == "Live Flush" && !(Network.isClient))
				networkView.RPC ("SyncScore", RPCMode.Others, colore_sfera.gal + 20);
			renderer.material.color = Color.yellow;
		}
	}
	
	
	// Remember to use StartCoroutine when calling this function!
	public virtual System.Collections.IEnumerator  postScore (System.Object name, System.Object score)
	{
		// The hash joins name, score and secretKey in that order, e.g. "live" and 35 give "live35"
		// followed by the key.
		hash = Md5.Md5Sum (name.ToString () + score.ToString () + secretKey.ToString ());
		highscore_url = addScoreUrl + "name=" + WWW.EscapeURL ((string)name) + "&score=" + score + "&hash=" + hash;
		
		// Post the URL to the site and create a download object to get the result.
		WWW hs_post = new WWW ((string)highscore_url);
		yield return hs_post;
		
		// if there is an error posting the new high score..
		if (!(string.IsNullOrEmpty (hs_post.error)))
			print ("There was an error posting the high score: " + hs_post.error);
	}
	
	// Get the scores from the server
	public virtual System.Collections.IEnumerator  getScores ()
	{
		gameObject.guiText.text = "Loading Scores";
		WWW hs_get = new WWW ((string)highscoreUrl);
		yield return hs_get;
		
		if (!(string.IsNullOrEmpty (hs_get.error)))
			print ("There was an error getting the high score: " + hs_get.error);
		else
			gameObject.guiText.text = hs_get.text;
	}
	
	[RPC]
	public virtual void  SyncScore (int Punt)
	{
		// Punt is the other player's score with its offset; lower means a win, equal a draw,
		// higher leaves the label unchanged.
		if (Punt < colore_sfera.gal + 20)
			((TextMesh)GameObject.Find ("finish").GetComponent (typeof(TextMesh))).text = "you WIN!";
		if (Punt == colore_sfera.gal + 20)
			((TextMesh)GameObject.Find ("finish").GetComponent (typeof(TextMesh))).text = "it's a DRAW!";
	}
}
