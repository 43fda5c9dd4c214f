/*
 * Drives the player's horse in a race scene: each physics step it reads keyboard, InControl
 * gamepad, touch buttons and tilt, then moves and turns the transform and crossfades the matching
 * animation. Speed comes from two timers. starttime sets how far into the acceleration ramp of
 * movefwd the horse is. stoptime and stopflag drive a two-second coast down to idle after the run
 * input ends. Obstacle hits raise DamageCount and swap the health icons, and five hits end the
 * run; a finish line or enough laps in Ranking also end it. The end goes through game, which sets
 * gameover; the next FixedUpdate then shows the result panel, disables this component and freezes
 * time.
 */
using UnityEngine;
using UnityEngine.UI;
using InControl;

public class HorseMover : MonoBehaviour {
    /// <summary>
    /// Time the current run input began. movefwd measures its ramp from here, so resetting it drops
    /// the horse back to the slowest band.
    /// </summary>
    private float starttime;
    /// <summary>
    /// Time of the last forward step; the coast block at the end of FixedUpdate counts elapsed
    /// seconds from here.
    /// </summary>
    private float stoptime;
    /// <summary>
    /// While true, FixedUpdate keeps applying the coast-down steps; it is cleared once two seconds
    /// pass or the horse dies.
    /// </summary>
    private bool stopflag;
    /// <summary>
    /// Blocks further damage for one second after a hit; fun clears it.
    /// </summary>
    private bool collide;
    public RaceRanking Ranking;
    public bool gameover;
    public GameObject[] health;
    /// <summary>
    /// Obstacle hits so far, and also the index of the health icon shown. At 5 the controls stop
    /// and the death or reload path runs.
    /// </summary>
    public int DamageCount ;
    public finishline[] FinishLines;
    public float maxspeed;
    /// <summary>
    /// Laps read from the "x" preference; the race ends once Ranking.lapcount[0] reaches this
    /// value.
    /// </summary>
    public int RequiredLaps;
    public GameObject result;
    public GUITexture[] buttons;
    /// <summary>
    /// Lets game act only once, because it is invoked again on every physics step while an ending
    /// path holds.
    /// </summary>
    private bool ended;
    private bool released;
	void Awake () {
        Time.timeScale = 1;
        // Per-step distance of the top speed band in movefwd.
        maxspeed = PlayerPrefs.GetFloat("levels");
        GetComponent<Animation>().wrapMode = WrapMode.Loop;
        GetComponent<Animation>().Play("Idle03");
        // Jump plays once on layer 1, above the looping base clips, so it blends over the gait
        // instead of replacing it; Death holds its last frame.
        GetComponent<Animation>()["Jump"].wrapMode = WrapMode.Once;
        GetComponent<Animation>()["Death"].wrapMode= WrapMode.ClampForever;
	    GetComponent<Animation>()["Jump"].layer = 1;
        // Outside type 5 the result panel stays hidden until gameover shows it.
        if (PlayerPrefs.GetInt("type")!=5)
        {
            result.SetActive(false);
        }
        RequiredLaps= PlayerPrefs.GetInt("x");
	    // Calls getdown at once and then every 10 seconds.
	    InvokeRepeating("getdown",0f,10f);
  
	}
    /// <summary>
    /// Plays the second AudioSource on this object when the sound preference is 0, so the object
    /// needs at least two AudioSources.
    /// </summary>
    void getdown()
    {
        if (PlayerPrefs.GetInt("sound")==0)
            gameObject.GetComponents<AudioSource>()[1].Play();
    }
    void Update()
    {
        //a release lasts one frame, and a frame may have no physics step: keep it for the next FixedUpdate
        if (Input.GetKeyUp(KeyCode.UpArrow) || InputManager.ActiveDevice.GetControl(InControl.InputControlType.RightTrigger).WasReleased)
            released = true;
    }
	void FixedUpdate ()
    {
        // Releasing the back input returns to Idlle at normal speed, and releasing a turn input
        // also crossfades to Idlle.
        if (Input.GetKeyUp(KeyCode.DownArrow) || InputManager.ActiveDevice.GetControl(InControl.InputControlType.LeftTrigger).WasReleased)
        {
            GetComponent<Animation>()["Idlle"].speed = 1;
            GetComponent<Animation>().CrossFade("Idlle",0.2f);
        }
        if ((Input.GetKeyUp(KeyCode.RightArrow) || InputManager.ActiveDevice.GetControl(InControl.InputControlType.LeftStickRight).WasReleased))
            GetComponent<Animation>().CrossFade("Idlle", 0.2f);

        else if ((Input.GetKeyUp(KeyCode.LeftArrow) || InputManager.ActiveDevice.GetControl(InControl.InputControlType.LeftStickLeft).WasReleased))
            GetComponent<Animation>().CrossFade("Idlle", 0.2f);




        // A run release gives a 0.1 push and starts the coast; setting stoptime here makes the
        // stopflag block below count from now.
        if (released)
        {
            released = false;
            transform.Translate(Vector3.forward * 0.1f);
            GetComponent<Animation>().CrossFade("Gallop", 0.2f);
            GetComponent<Animation>()["Gallop"].speed = 0.8f;
            stoptime = Time.time;
            stopflag = true;
        }
        // Set by game. Disabling this component stops later FixedUpdate calls, but the rest of
        // this call still runs, and timeScale 0 freezes the scene behind the result panel.
        if (gameover)
        {
            result.SetActive(true);
            GetComponent<Animation>().CrossFadeQueued("Idlle",0.1f);
            GetComponent<Animation>()["Idlle"].speed = 0.8f;
            gameObject.GetComponent<HorseMover>().enabled = false;
            Time.timeScale = 0;
        }
        // Controls work only while the start preference is 1; training sets it after one second
        // and game sets it back to 0.
        if (PlayerPrefs.GetInt("start")==1)
        {
	   if ((DamageCount<5) && (!gameover))
	    {
            // Touches on buttons[0] trigger the jump and touches on buttons[1] drive running; a
            // touch is tested against both in the same pass.
            foreach (Touch touch in Input.touches)
                {
                    if ((touch.phase == TouchPhase.Began) && buttons[0].HitTest(touch.position))
                    {
                        transform.Translate(Vector3.forward * 0.01f);
                        GetComponent<Animation>().CrossFade("Jump", 0.2f);
                        Invoke("getdown",0.5f);
                    }

                    if ((touch.phase == TouchPhase.Began) && buttons[1].HitTest(touch.position))
                    {
                        // Touching run restarts the acceleration ramp and nudges the horse 0.03
                        // along world z, not along its facing.
                        starttime = Time.time;
                        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + 0.03f);
                        GetComponent<Animation>().CrossFade("Gallop", 0.2f);
                        if (PlayerPrefs.GetInt("sound")==0)
                            gameObject.GetComponents<AudioSource>()[1].Play();
                    }
                   
                    // Holding the run touch calls movefwd each step and keeps stoptime current, so
                    // the coast starts only after the finger leaves.
                    if ((touch.phase == TouchPhase.Moved) && buttons[1].HitTest(touch.position))
                    {
                        movefwd();
                        stoptime = Time.time;
                    }
                    if ((touch.phase == TouchPhase.Stationary) && buttons[1].HitTest(touch.position))
                    {
                        movefwd();
                        stoptime = Time.time;
                    }

                    
                    
                    // Lifting the finger on run gives a 0.3 push and starts the coast.
                    if ((touch.phase == TouchPhase.Ended) && buttons[1].HitTest(touch.position))
                    {
                        if (PlayerPrefs.GetInt("sound")==0)
                            gameObject.GetComponents<AudioSource>()[1].Play();
                        transform.Translate(Vector3.forward * 0.3f);
                        GetComponent<Animation>().CrossFade("Gallop", 0.2f);
                        GetComponent<Animation>()["Gallop"].speed = 1;
                        stoptime = Time.time;
                        stopflag = true;
                    }
                }
            #region Accelerometer
	    //Accelerometer Controls
            float accelX = Input.acceleration.x;
            // Tilt steers: an accelX of 0.5 turns the horse 1.5 degrees per physics step.
            transform.Rotate(Vector3.up * accelX * 3);
            #endregion

            #region KeyControls

            // This checks a held input, so the Jump crossfade, and a getdown call half a second
            // later, repeat on every step while it stays down.
            if (Input.GetKey(KeyCode.A) || InputManager.ActiveDevice.GetControl(InControl.InputControlType.Action1))
                {
                    transform.Translate(Vector3.forward * 0.01f);
                    GetComponent<Animation>().CrossFade("Jump", 0.2f);
                    Invoke("getdown", 0.5f);
                }
            // Up or RightTrigger held runs through movefwd. The back branch walks back 0.05 per
            // step and is skipped while run is held.
            if (Input.GetKey(KeyCode.UpArrow) || InputManager.ActiveDevice.GetControl(InControl.InputControlType.RightTrigger).IsPressed)
                {
                    movefwd();
                    stoptime = Time.time;
                }
                else if (Input.GetKey(KeyCode.DownArrow) || InputManager.ActiveDevice.GetControl(InControl.InputControlType.LeftTrigger).IsPressed)
                {
                    //WalkBack
                    transform.Translate(Vector3.forward * -0.05f);
                    GetComponent<Animation>()["WalkBack"].speed = 0.8f;
                    GetComponent<Animation>().CrossFade("Trot", 0.1f);
                }

                // The first frame of a run press restarts the ramp, like the touch Began case
                // above.
                if ((Input.GetKeyDown(KeyCode.UpArrow)) || InputManager.ActiveDevice.GetControl(InControl.InputControlType.RightTrigger).WasPressed)
                {
                    starttime = Time.time;
                    transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + 0.03f);
                    GetComponent<Animation>().CrossFade("Gallop", 0.2f);

                }

                // The first frame of a back press plays Tarsus at half speed and resets starttime.
                if ((Input.GetKeyDown(KeyCode.DownArrow)) || InputManager.ActiveDevice.GetControl(InControl.InputControlType.LeftTrigger).WasPressed)
                {
                    transform.Translate(Vector3.forward * -0.01f);
                    GetComponent<Animation>().CrossFade("Tarsus", 0.2f);
                    GetComponent<Animation>()["Tarsus"].speed = 0.5f;
                    starttime = Time.time;


                }
                //rotate
                if (Input.GetKey(KeyCode.UpArrow) && Input.GetKey(KeyCode.RightArrow))
                    transform.Rotate(Vector3.up * 1f);
                else if (Input.GetKey(KeyCode.UpArrow) && Input.GetKey(KeyCode.LeftArrow))
                    transform.Rotate(Vector3.up * -1f);
                else if (Input.GetKey(KeyCode.RightArrow) || InputManager.ActiveDevice.GetControl(InControl.InputControlType.LeftStickRight))
                {
                    // Turns 1 degree per step; Up held together with Right or Left turns at the
                    // same rate.
                    transform.Rotate(Vector3.up * 1f);
                }
                else if (Input.GetKey(KeyCode.LeftArrow) || InputManager.ActiveDevice.GetControl(InControl.InputControlType.LeftStickLeft))
                {
                    transform.Rotate(Vector3.up * -1f);
                }
            #endregion

            }
            else if (PlayerPrefs.GetInt("type") == 5)
            {
                // In type 5 a fifth hit reloads the scene instead of ending the race.
                Application.LoadLevel(Application.loadedLevel);
            }
            else
            {  Debug.Log("health = 0");
                // On the death path game is scheduled on every step, and ended lets only the first
                // call take effect; the Death clip plays at half speed.
                Invoke("game",2f);
                GetComponent<Animation>()["Death"].wrapMode= WrapMode.ClampForever;
                GetComponent<Animation>()["Death"].speed = 0.5f;
                GetComponent<Animation>().Play("Death");
                
                
            }
        }
        else
        {
            // Before start is 1, starttime follows the clock, so the ramp begins at its lowest
            // band once controls open.
            starttime = Time.time;
            stopflag = true;
        }

        // Any finish line that reports finish pushes the horse on and ends the race half a second
        // later.
        for (int n = 0; n < FinishLines.Length; n++)
         {
            if (FinishLines[n].finish)
            {
                    transform.Translate(Vector3.forward * 0.3f);
                    GetComponent<Animation>().CrossFade("Gallop", 0.2f);
                    GetComponent<Animation>()["Gallop"].speed = 1;
                    starttime = Time.time;
                    stopflag = true;
                    Invoke("game", 0.5f);
            }

	    }
        // Outside type 5 the race ends once lapcount[0] > RequiredLaps - 1; with RequiredLaps 3, a
        // lapcount[0] of 3 ends it.
        if ((PlayerPrefs.GetInt("type")!=5) && (Ranking.lapcount[0] > RequiredLaps-1))
        {
            transform.Translate(Vector3.forward * 0.3f);
            GetComponent<Animation>().CrossFade("Gallop", 0.2f);
            GetComponent<Animation>()["Gallop"].speed = 1;
            starttime = Time.time;
            stopflag = true;
            Invoke("game", 0.5f);

        }
        // The coast goes by seconds since stoptime. Under 1 s the horse moves 0.12 per step with
        // Gallop at 1.2. From 1 to 1.5 s it moves 0.1 with Trot at 1.2, and from 1.5 to 2 s it
        // moves 0.05 with Trot at 1. Past 2 s it idles, pauses the second audio source and stops
        // coasting. Example: 1.2 s after release the horse moves 0.1 per step.
        if(stopflag)
        {
            float f=Time.time-stoptime;
            if(f>0 && f<1)
            {
                transform.Translate(Vector3.forward * 0.12f);
                GetComponent<Animation>().CrossFade("Gallop");
                GetComponent<Animation>()["Gallop"].speed = 1.2f;
            }
            if(f>=1 && f<1.5f)
            {
                transform.Translate(Vector3.forward * 0.1f);
                GetComponent<Animation>().CrossFade("Trot");
                GetComponent<Animation>()["Trot"].speed = 1.2f;
            }
            if(f>1.5f && f<2f)
            {
                transform.Translate(Vector3.forward * 0.05f);
                GetComponent<Animation>().CrossFade("Trot");
                GetComponent<Animation>()["Trot"].speed = 1;
            }
            if(f>2f)
            {
                gameObject.GetComponents<AudioSource>()[1].Pause();
                GetComponent<Animation>().CrossFade("Idle03");
                GetComponent<Animation>()["Idle03"].speed = 1;
                stopflag = false;
            }
            // With five or more hits the Death clip replaces the coast.
            if (DamageCount>4)
            {

                GetComponent<Animation>().Play("Death");
                stopflag = false;
            }

        }
	}
    /// <summary>
    /// Ends the race once: it sets gameover for the next FixedUpdate and saves start as 0 so the
    /// controls stay off.
    /// </summary>
    private void game()
    {
       
        if (ended == false)
        {
            gameover = true;
            PlayerPrefs.SetInt("start", 0);
            PlayerPrefs.Save();
            ended = true;
        }
        
    }

    /// <summary>
    /// Picks the forward step for a held run input by seconds since starttime: 0.4 under 0.5 s, 0.5
    /// up to 1 s, 0.6 up to 1.5 s, then maxspeed, with Gallop rising from 1.2 to 2. Example: 0.7 s
    /// into the press the horse moves 0.5 and Gallop plays at 1.4.
    /// </summary>
    void movefwd()
    {
        float t = Time.time - starttime;
        if (t > 0 && t < 0.5f)
        {
            transform.Translate(Vector3.forward * 0.4f);
            GetComponent<Animation>().CrossFade("Gallop");
            GetComponent<Animation>()["Gallop"].speed = 1.2f;
        }
        if (t >= 0.5f && t < 1f)
        {
            transform.Translate(Vector3.forward * 0.5f);
            GetComponent<Animation>().CrossFade("Gallop");
            GetComponent<Animation>()["Gallop"].speed = 1.4f;
        }
        if (t > 1f && t < 1.5f)
        {
            transform.Translate(Vector3.forward * 0.6f);
            GetComponent<Animation>().CrossFade("Gallop");
            GetComponent<Animation>()["Gallop"].speed = 1.6f;
        }
        if (t > 1.5f)
        {
            transform.Translate(Vector3.forward * maxspeed);
            GetComponent<Animation>().CrossFade("Gallop");
            GetComponent<Animation>()["Gallop"].speed = 2f;
        }
    }

    /// <summary>
    /// A hit counts only for an object tagged obstacle and only while collide is false, so contact
    /// within a second of a hit adds no damage.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
	    if (col.gameObject.tag =="obstacle" && (collide == false))
        {
            DamageCount++;
           
            // Shows only the health icon at index DamageCount; after the second hit, health[2] is
            // the one active. Once DamageCount reaches health.Length, all icons are hidden.
            for (int j = 0; j<health.Length;j++)
            {
                if (j==DamageCount)
                {
                    health[j].SetActive(true);
                }
                else
                    health[j].SetActive(false);

            }
                  
            collide = true;
            Invoke("fun",1f);
        }
    }
    /// <summary>
    /// Ends the one-second damage cooldown started by OnCollisionEnter.
    /// </summary>
    void fun()
    {
        collide = false;
    }
}
