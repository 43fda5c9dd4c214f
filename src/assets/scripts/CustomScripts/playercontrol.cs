/*
 * Matches the runner's run and idle animations to the run touch button and to the up key or right
 * trigger, only while the start preference is 1. The object named carl uses the player_runi and
 * player_idlei clips; any other object uses player_run and stops it to go idle.
 */
using UnityEngine;

public class playercontrol : MonoBehaviour {
    public GUITexture run;
    /// <summary>
    /// Run release seen in Update, then handled and cleared in the next FixedUpdate.
    /// </summary>
    bool released;
	void Awake () 
	{
	 
	}
	void Start () 
	{
      
	}
	
	void Update () 
	{
        //a release lasts one frame, and a frame may have no physics step: keep it for the next FixedUpdate
        if (Input.GetKeyUp(KeyCode.UpArrow) || InControl.InputManager.ActiveDevice.GetControl(InControl.InputControlType.RightTrigger).WasReleased)
            released = true;
	}
	void FixedUpdate () 
	{
        if (PlayerPrefs.GetInt("start")==1)
        {
            foreach (Touch touch in Input.touches)
            {
                // Only a stationary touch on run starts the run clip at double speed; a moving
                // finger changes nothing.
                if ((touch.phase == TouchPhase.Stationary) && run.HitTest(touch.position))
                {
                    if (gameObject.name == "carl")
                    {
                        GetComponent<Animation>()["player_runi"].speed = 2f;
                        GetComponent<Animation>().Play("player_runi");
                        GetComponent<Animation>().Stop("player_idlei");
                    }
                    else
                    {
                        GetComponent<Animation>()["player_run"].speed = 2f;
                        GetComponent<Animation>().Play("player_run");
                    }
                    
                    

                }
                // Lifting the finger on run goes back to idle.
                if ((touch.phase == TouchPhase.Ended) && run.HitTest(touch.position))
                {
                    if (gameObject.name == "carl")
                    {
                        GetComponent<Animation>().Play("player_idlei");
                        GetComponent<Animation>().Stop("player_runi");
                    }
                    else
                        GetComponent<Animation>().Stop("player_run");

                }

            }

            // Held input starts the run clip at double speed on each physics step.
            if (Input.GetKey(KeyCode.UpArrow) || InControl.InputManager.ActiveDevice.GetControl(InControl.InputControlType.RightTrigger).IsPressed)
            {
                if (gameObject.name == "carl")
                {
                    GetComponent<Animation>()["player_runi"].speed = 2f;
                    GetComponent<Animation>().Play("player_runi");
                    GetComponent<Animation>().Stop("player_idlei");
                }
                else
                {
                    GetComponent<Animation>()["player_run"].speed = 2f;
                    GetComponent<Animation>().Play("player_run");
                }

            }
            // A release ends the run clip, and for carl the idle clip starts first.
            if (released)
            {
                released = false;
                if (gameObject.name == "carl")
                {
                    GetComponent<Animation>().Play("player_idlei");
                    GetComponent<Animation>().Stop("player_runi");
                }
                else
                    GetComponent<Animation>().Stop("player_run");
            }
        }

	}
}
