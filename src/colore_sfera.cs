/*
 * Gives each sphere a colour, keeps its IsTarget mark in step with the target colour, and turns
 * taps on it into score and lost lives. Start rolls one colour from eight, or from three in Live
 * Flush, and black also shows the bomb top and wick. FixedUpdate rolls again every 3 seconds; in
 * Live Flush only the server rolls, and it sends each result to the other peers through ColorSync.
 * Update raycasts taps and passes hits to OnMouseUp, which changes the shared score gal and the
 * shared count lifelost. The third lost life raises perd and perd2, which perdi and the clock
 * scripts read.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class colore_sfera : MonoBehaviour
{
    public virtual void Main()
    {
    }
    
    /// <summary>
    /// Shared by every sphere; Start clears it, and the clock scripts stop updating their text
    /// while it is true.
    /// </summary>
    [NonSerialized]
    public static  bool vitt;
    
    /// <summary>
    /// One-shot loss signal: it is raised on the third lost life, and perdi clears it once the end
    /// screen is shown.
    /// </summary>
    [NonSerialized]
    public static  bool perd;
    
    /// <summary>
    /// Copied from the material at the top of every fixed step, so it holds the colour from before
    /// that step's roll.
    /// </summary>
    public  Color initialColor;
    
    /// <summary>
    /// Result of the last roll; its value chooses the colour branch.
    /// </summary>
    public  int num;
    
    /// <summary>
    /// Exclusive upper bound of the roll: 8 outside Live Flush and 3 in it.
    /// </summary>
    public  int diff;
    
    /// <summary>
    /// Colour name of this sphere. It is compared with the target colour name to set IsTarget, and
    /// tested against "black" to detect a bomb.
    /// </summary>
    public  string colore;
    
    /// <summary>
    /// Score shared by every sphere; Start sets it to 0 and OnMouseUp adds or removes points.
    /// </summary>
    [NonSerialized]
    public static  int gal;
    
    /// <summary>
    /// Raised together with perd, but only Start clears it. The lifelost checks test it, so the
    /// loss fires once, and the clock scripts read it to stop.
    /// </summary>
    [NonSerialized]
    public static  bool perd2;
    
    /// <summary>
    /// Whether this sphere accepts taps. A bomb hit clears it, and it is set again only if that hit
    /// removed a life icon.
    /// </summary>
    public  bool touch;
    
    /// <summary>
    /// Colour code sent with ColorSync: 0 for red, 1 for blue and 2 for black.
    /// </summary>
    public  int SendColorPrefab;
    
    public  string SendColor;
    
    /// <summary>
    /// Sent with ColorSync so that receivers show or hide the bomb top and wick.
    /// </summary>
    public  bool bombflag;
    
    /// <summary>
    /// Name of this object. ColorSync on a receiver only changes the sphere with the same name.
    /// </summary>
    public  string SendName;
    
    public  int j;
    
    /// <summary>
    /// Start sets initialpos to the starting height plus 0.5 and initialpos2 to the starting height
    /// minus 0.5.
    /// </summary>
    public  float initialpos;
    
    public  float initialpos2;
    
    /// <summary>
    /// Lives lost this round, shared by every sphere; reaching 3 ends the round.
    /// </summary>
    [NonSerialized]
    public static  int lifelost;
    
    /// <summary>
    /// Time of this sphere's last counted bomb hit; a bomb hit less than 0.5 s later adds no lost
    /// life.
    /// </summary>
    public  float tempoprecedente;
    
    public virtual void Start()
    {
        // Every sphere's Start resets the shared statics, so a reloaded scene begins with score 0
        // and no lost lives however many spheres it holds.
        tempoprecedente = Time.time;
        lifelost = 0;
        j = 0;
        vitt = false;
        perd2 = false;
        gal = 0;
        touch = true;
        // Outside Live Flush the roll picks from eight colours. The target check then uses
        // scritta_colore_crazy in Crazy Flush and scritta_colore in every other scene.
        if (!(Application.loadedLevelName == "Live Flush"))
        {
            initialpos = this.gameObject.transform.position.y+0.5f;
            initialpos2 = this.gameObject.transform.position.y-0.5f;
            diff = 8;
            // Random.Range with int bounds excludes the upper bound, so diff 8 yields 0 to 7 and
            // each colour, black included, is equally likely; Mathf.Round leaves the whole number
            // unchanged.
            num = (int)Mathf.Round(UnityEngine.Random.Range(0, diff));
            // Each branch sets the name, the material colour and the bomb parts together, so
            // colore matches what is drawn.
            if (num == 0)
            {
                colore = "white";
                this.renderer.material.color = Color.white;
                this.transform.Find("BombTop").renderer.enabled = false;
                this.transform.Find("BombWick").renderer.enabled = false;
            }
            else if (num == 1)
            {
                colore = "red";
                this.renderer.material.color = Color.red;
                this.transform.Find("BombTop").renderer.enabled = false;
                this.transform.Find("BombWick").renderer.enabled = false;
            }
            else if (num == 2)
            {
                colore = "yellow";
                this.renderer.material.color = Color.yellow;
                this.transform.Find("BombTop").renderer.enabled = false;
                this.transform.Find("BombWick").renderer.enabled = false;
            }
            else if (num == 3)
            {
                colore = "blue";
                this.renderer.material.color = Color.blue;
                this.transform.Find("BombTop").renderer.enabled = false;
                this.transform.Find("BombWick").renderer.enabled = false;
            }
            else if (num == 4)
            {
                colore = "green";
                this.renderer.material.color = Color.green;
                this.transform.Find("BombTop").renderer.enabled = false;
                this.transform.Find("BombWick").renderer.enabled = false;
            }
            else if (num == 5)
            {
                colore = "magenta";
                this.renderer.material.color = Color.magenta;
                this.transform.Find("BombTop").renderer.enabled = false;
                this.transform.Find("BombWick").renderer.enabled = false;
            }
            else if (num == 6)
            {
                colore = "cyan";
                this.renderer.material.color = Color.cyan;
                this.transform.Find("BombTop").renderer.enabled = false;
                this.transform.Find("BombWick").renderer.enabled = false;
            }
            else if (num == 7)
            {
                // Only black shows the BombTop and BombWick children.
                colore = "black";
                this.renderer.material.color = Color.black;
                this.transform.Find("BombTop").renderer.enabled = true;
                this.transform.Find("BombWick").renderer.enabled = true;
            }
            // IsTarget is set here so that the sphere is marked from its first frame, before any
            // FixedUpdate runs.
            if (Application.loadedLevelName == "Crazy Flush")
            {
                if (colore.Equals(scritta_colore_crazy.colore))
                {
                    ((Galleggiamento)this.GetComponent(typeof(Galleggiamento))).IsTarget = true;
                }
                else
                {
                    ((Galleggiamento)this.GetComponent(typeof(Galleggiamento))).IsTarget = false;
                }
            }
            else
            {
                
                if (colore.Equals(scritta_colore.colore))
                {
                    ((Galleggiamento)this.GetComponent(typeof(Galleggiamento))).IsTarget = true;
                }
                else
                {
                    ((Galleggiamento)this.GetComponent(typeof(Galleggiamento))).IsTarget = false;
                }
            }
        }
        else if (Application.loadedLevelName == "Live Flush")
        {
            // Live Flush rolls from three colours: 0 gives blue, 1 red and 2 black. IsTarget is
            // left to Update.
            diff = 3;
            num = (int)Mathf.Round(UnityEngine.Random.Range(0, diff));
            if (num == 0)
            {
                colore = "blue";
                this.renderer.material.color = Color.blue;
                this.transform.Find("BombTop").renderer.enabled = false;
                this.transform.Find("BombWick").renderer.enabled = false;
            }
            else if (num == 1)
            {
                colore = "red";
                this.renderer.material.color = Color.red;
                this.transform.Find("BombTop").renderer.enabled = false;
                this.transform.Find("BombWick").renderer.enabled = false;
            }
            else if (num == 2)
            {
                colore = "black";
                this.renderer.material.color = Color.black;
                this.transform.Find("BombTop").renderer.enabled = true;
                this.transform.Find("BombWick").renderer.enabled = true;
            }
        }
    }
    
    public virtual void FixedUpdate()
    {
        initialColor = this.renderer.material.color;
        // With a fixed step of 0.02 s, 3 / 0.02 rounds to 150, so the roll runs on steps 0, 150,
        // 300 and so on, which are 0, 3 and 6 seconds.
        if (!(Application.loadedLevelName == "Live Flush"))
        {
            // Recolouring runs on the fixed step that lands on a multiple of 3 seconds, counted
            // in steps, since the float time may miss the exact value.
            if (Mathf.Round(Time.fixedTime / Time.fixedDeltaTime) % Mathf.Round(3 / Time.fixedDeltaTime) == 0)
            {
                // Only spheres higher than 5 change colour. A roll first clears the shared
                // allblack flag, so the forced black below skips this sphere on that step.
                if (!(this.rigidbody.position.y <= 5))
                {
                    Casuality.allblack = false;
                    num = (int)Mathf.Round(UnityEngine.Random.Range(0, diff));
                    if (num == 0)
                    {
                        colore = "white";
                        this.renderer.material.color = Color.white;
                        this.transform.Find("BombTop").renderer.enabled = false;
                        this.transform.Find("BombWick").renderer.enabled = false;
                    }
                    else if (num == 1)
                    {
                        colore = "red";
                        this.renderer.material.color = Color.red;
                        this.transform.Find("BombTop").renderer.enabled = false;
                        this.transform.Find("BombWick").renderer.enabled = false;
                    }
                    else if (num == 2)
                    {
                        colore = "yellow";
                        this.renderer.material.color = Color.yellow;
                        this.transform.Find("BombTop").renderer.enabled = false;
                        this.transform.Find("BombWick").renderer.enabled = false;
                    }
                    else if (num == 3)
                    {
                        colore = "blue";
                        this.renderer.material.color = Color.blue;
                        this.transform.Find("BombTop").renderer.enabled = false;
                        this.transform.Find("BombWick").renderer.enabled = false;
                    }
                    else if (num == 4)
                    {
                        colore = "green";
                        this.renderer.material.color = Color.green;
                        this.transform.Find("BombTop").renderer.enabled = false;
                        this.transform.Find("BombWick").renderer.enabled = false;
                    }
                    else if (num == 5)
                    {
                        colore = "magenta";
                        this.renderer.material.color = Color.magenta;
                        this.transform.Find("BombTop").renderer.enabled = false;
                        this.transform.Find("BombWick").renderer.enabled = false;
                    }
                    else if (num == 6)
                    {
                        colore = "cyan";
                        this.renderer.material.color = Color.cyan;
                        this.transform.Find("BombTop").renderer.enabled = false;
                        this.transform.Find("BombWick").renderer.enabled = false;
                    }
                    else if (num == 7)
                    {
                        colore = "black";
                        this.renderer.material.color = Color.black;
                        this.transform.Find("BombTop").renderer.enabled = true;
                        this.transform.Find("BombWick").renderer.enabled = true;
                    }
                }
            }
            // While Casuality.allblack stays set, each sphere that reaches this line becomes a
            // bomb on every step, overriding its rolled colour.
            if (Casuality.allblack == true)
            {
                colore = "black";
                this.renderer.material.color = Color.black;
                this.transform.Find("BombTop").renderer.enabled = true;
                this.transform.Find("BombWick").renderer.enabled = true;
            }
            // IsTarget is recomputed on every fixed step, so it follows both this sphere's colour
            // and the current target colour.
            if (Application.loadedLevelName == "Crazy Flush")
            {
                if (colore.Equals(scritta_colore_crazy.colore))
                {
                    ((Galleggiamento)this.GetComponent(typeof(Galleggiamento))).IsTarget = true;
                }
                else
                {
                    ((Galleggiamento)this.GetComponent(typeof(Galleggiamento))).IsTarget = false;
                }
            }
            else
            {
                
                if (colore.Equals(scritta_colore.colore))
                {
                    ((Galleggiamento)this.GetComponent(typeof(Galleggiamento))).IsTarget = true;
                }
                else
                {
                    ((Galleggiamento)this.GetComponent(typeof(Galleggiamento))).IsTarget = false;
                }
            }
        }
        else if (Application.loadedLevelName == "Live Flush")
        {
            // In Live Flush only the server rolls colours. Other peers receive them through
            // ColorSync and recompute IsTarget in Update.
            if (Network.isServer == true)
            {
                if (Mathf.Round(Time.fixedTime / Time.fixedDeltaTime) % Mathf.Round(3 / Time.fixedDeltaTime) == 0)
                {
                    num = (int)Mathf.Round(UnityEngine.Random.Range(0, diff));
                    if (num == 0)
                    {
                        colore = "blue";
                        this.renderer.material.color = Color.blue;
                        this.transform.Find("BombTop").renderer.enabled = false;
                        this.transform.Find("BombWick").renderer.enabled = false;
                    }
                    else if (num == 1)
                    {
                        colore = "red";
                        this.renderer.material.color = Color.red;
                        this.transform.Find("BombTop").renderer.enabled = false;
                        this.transform.Find("BombWick").renderer.enabled = false;
                    }
                    else if (num == 2)
                    {
                        colore = "black";
                        this.renderer.material.color = Color.black;
                        this.transform.Find("BombTop").renderer.enabled = true;
                        this.transform.Find("BombWick").renderer.enabled = true;
                    }
                    // Encodes the rolled colour for sending: red is 0, blue is 1, and anything
                    // else is black with the bomb shown.
                    SendColor = colore;
                    if (colore == "red")
                    {
                        SendColorPrefab = 0;
                        bombflag = false;
                    }
                    else
                    {
                        
                        if (colore == "blue")
                        {
                            SendColorPrefab = 1;
                            bombflag = false;
                        }
                        else
                        {
                            
                            SendColorPrefab = 2;
                            bombflag = true;
                        }
                    }
                    SendName = this.gameObject.name;
                    // RPCMode.Others sends the call to every peer except this one; the server has
                    // already applied the colour itself.
                    this.networkView.RPC("ColorSync", RPCMode.Others, new object[]{SendColor, SendColorPrefab, SendName, bombflag});
                    // Straightens the sphere on each roll. The x, y and z parts are zeroed one at
                    // a time, and each is written back to the transform before the next is read,
                    // which leaves only w.
                    if (this.gameObject.transform.rotation.x != 0 || (this.gameObject.transform.rotation.y != 0 || this.gameObject.transform.rotation.z != 0))
                    {
                        Quaternion rotation = this.gameObject.transform.rotation;
                        rotation.x = 0;
                        this.gameObject.transform.rotation = rotation;
                        rotation = this.gameObject.transform.rotation;
                        rotation.y = 0;
                        this.gameObject.transform.rotation = rotation;
                        rotation = this.gameObject.transform.rotation;
                        rotation.z = 0;
                        this.gameObject.transform.rotation = rotation;
                    }
                }
                // The server marks its own target here on each fixed step.
                if (colore.Equals(scritta_colore.colore))
                {
                    ((Galleggiamento)this.GetComponent(typeof(Galleggiamento))).IsTarget = true;
                }
                else
                {
                    ((Galleggiamento)this.GetComponent(typeof(Galleggiamento))).IsTarget = false;
                }
            }
        }
    }
    
    public virtual void Update()
    {
        Ray ray;
        RaycastHit hit;
        // A tap lasts one frame, so it is read here and not in the fixed steps; none is read
        // while time is stopped.
        if (touch == true && Time.timeScale != 0)
        {
            if (Input.touchCount == 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    // The ray runs from the main camera through the touch point. It counts only if
                    // it hits this sphere's collider within 100 units.
                    ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                    if (this.collider && this.collider.Raycast(ray, out hit, 100))
                    {
                        // Calling OnMouseUp here gives a tap the same handling that Unity gives a
                        // mouse release on the collider.
                        this.OnMouseUp();
                    }
                }
            }
        }
        // In Live Flush IsTarget is recomputed every frame on every peer, because clients get
        // colours only through ColorSync.
        if (Application.loadedLevelName == "Live Flush")
        {
            if (colore.Equals(scritta_colore.colore))
            {
                ((Galleggiamento)this.GetComponent(typeof(Galleggiamento))).IsTarget = true;
            }
            else
            {
                ((Galleggiamento)this.GetComponent(typeof(Galleggiamento))).IsTarget = false;
            }
            // The perd2 guard makes perd rise only once per round, even though lifelost stays at 3
            // afterwards.
            if (lifelost == 3 && !perd2)
            {
                touch = true;
                perd = true;
                perd2 = true;
            }
        }
        // Live Flush also reaches the checks below, but they only act in Frenzy Flush and Crazy
        // Flush.
        if (Application.loadedLevelName == "Frenzy Flush")
        {
            if (lifelost == 3 && !perd2)
            {
                touch = true;
                perd = true;
                perd2 = true;
            }
        }
        else
        {
            
            if (Application.loadedLevelName == "Crazy Flush")
            {
                if (lifelost == 3 && !perd2)
                {
                    touch = true;
                    perd = true;
                    perd2 = true;
                }
            }
        }
    }
    
    public virtual void OnMouseUp()
    {
        // Taps on spheres lower than 6.6 leave the score unchanged, but a bomb can still cost a
        // life below.
        if (!(this.rigidbody.position.y < 6.6f))
        {
            if (((Galleggiamento)this.GetComponent(typeof(Galleggiamento))).IsTarget)
            {
                // A target hit is worth 50 minus timer.ellapsed, with a minimum of 20. For
                // example, ellapsed 12 gives 38, and ellapsed 40 gives 10, which is raised to 20.
                if (!(50 - timer.ellapsed < 20))
                {
                    gal = (int)(gal+ (50 - timer.ellapsed));
                }
                else
                {
                    
                    gal += 20;
                }
            }
            else
            {
                
                // A wrong tap costs 20 points, except that in Live Flush a bomb resets the score
                // to 0.
                if (Application.loadedLevelName == "Live Flush")
                {
                    if (colore.Equals("black"))
                    {
                        gal = 0;
                    }
                    else
                    {
                        
                        gal -= 20;
                    }
                }
                else
                {
                    
                    gal -= 20;
                }
            }
        }
        // Bombs cost lives only outside Live Flush.
        if (!(Application.loadedLevelName == "Live Flush"))
        {
            if (colore.Equals("black"))
            {
                // A hit within 0.5 s of this sphere's last counted hit leaves lifelost unchanged,
                // so a double tap counts once.
                if (Time.time - tempoprecedente >= 0.5f)
                {
                    lifelost++;
                    tempoprecedente = Time.time;
                }
                // touch is set back to true only when this hit removed a life icon; otherwise the
                // sphere stops taking taps.
                touch = false;
                // Lives go in order: the first loss removes life3, the second life2, and the third
                // life1, and the third also raises perd and perd2.
                if (life3.alive == true && lifelost == 1)
                {
                    life3.alive = false;
                    touch = true;
                }
                if (life2.alive == true && lifelost == 2)
                {
                    life2.alive = false;
                    touch = true;
                }
                if (life1.alive == true && lifelost == 3)
                {
                    life1.alive = false;
                    touch = true;
                    perd = true;
                    perd2 = true;
                }
            }
        }
    }
    
    /// <summary>
    /// A receiver applies the colour only if its object's name matches the one sent, using the same
    /// codes as FixedUpdate: 0 for red, 1 for blue, and anything else for black. IsTarget is left
    /// for Update to recompute from colore.
    /// </summary>
    [RPC]
    public virtual void ColorSync(string SendColor, int SendColorPrefab, string SendName, bool bombflag)
    {
        if (this.gameObject.name.Equals(SendName))
        {
            colore = SendColor;
            if (SendColorPrefab == 0)
            {
                this.renderer.material.color = Color.red;
            }
            else
            {
                
                if (SendColorPrefab == 1)
                {
                    this.renderer.material.color = Color.blue;
                }
                else
                {
                    
                    this.renderer.material.color = Color.black;
                }
            }
            if (bombflag == true)
            {
                this.transform.Find("BombTop").renderer.enabled = true;
                this.transform.Find("BombWick").renderer.enabled = true;
            }
            else
            {
                
                this.transform.Find("BombTop").renderer.enabled = false;
                this.transform.Find("BombWick").renderer.enabled = false;
            }
        }
    }
    
    /// <summary>
    /// Sets the transform position directly to the received value.
    /// </summary>
    [RPC]
    public virtual void PosSet(Vector3 newPos)
    {
        this.gameObject.transform.position = newPos;
    }
}
