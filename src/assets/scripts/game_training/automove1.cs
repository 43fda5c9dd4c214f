using UnityEngine;

public class automove1 : MonoBehaviour
{
    float newtime;						                      		//to control the speed with which the waypoint target changes
    float currentSpeed;  					                   		//forward speed 
    Transform waypoint;						                   		//waypoints to be followed by AI
    public Transform[] waypoints;

    public int WPindexPointer=0;			                    			//keep track of way point we are at
    public float x = 0.8f;							                //time frequency to change the waypoint
    public float accel=0.8f;			                        	//acceleration of AI
    float speedLimit = 10.0f; 		                       			//max speed of AI
    public float minSpeed = 1f;		                           		//min speed of AI
    public float rotationDamping = 25.0f;		               		//Rotation Damping for smooth rotation of AI

    bool smoothRotation= true;										// when true make the rotation smooth

    string[] idles = {"longidle","Idlle", "Idle01", "Idle02"};
	void Awake()
	{   
	string idle = idles[Random.Range(0,idles.Length)];
		GetComponent<Animation>()[idle].speed=0.5f; 
		 GetComponent<Animation>().Play(idle);   
         GetComponent<Animation>().wrapMode = WrapMode.Loop;
         GetComponent<Animation>()["Jump"].wrapMode = WrapMode.Once; 
         GetComponent<Animation>()["Jump"].layer = 1;              
                   
	speedLimit = Random.Range(20,30);
	}            
  void FixedUpdate()												//recorded using fixed update so that frame rate does not affect the movement
  															
  {   
  	GetComponent<Animation>()["Gallop"].speed=2f; 
  	GetComponent<Animation>().CrossFade("Gallop",0.2f);
  
  	RaycastHit hitj;											//recording and handling collisions with obstacle
	Vector3 jfwd = transform.TransformDirection (Vector3.forward);
	
	
	
	if (Physics.Raycast (transform.position, jfwd, out hitj, 18f)) 
	{
    if(hitj.collider.tag == "obstacle")
		{
		
		GetComponent<Animation>().CrossFade("Jump",0.2f); 
		}
	}
		if (Time.time > newtime) 								//move to the next waypoint at most once every x seconds
	 	{
			
   		newtime = Time.time + x;
   		
		
		WPindexPointer++;										//increase the index of waypoint gameobjects

		}
		if(WPindexPointer>=waypoints.Length) 			//reset the index when it reached the end
		WPindexPointer=0;
		
	waypoint=waypoints[WPindexPointer];						//set the new waypoint
	 Accell();
  }
  
	void Accell ()         											//function to handle acceleration and rotation damping  
 {
  if (waypoint && smoothRotation)
   {
    Quaternion rot = 
     Quaternion.LookRotation(waypoint.position - transform.position);
    transform.rotation = 
     Quaternion.Slerp(transform.rotation, rot, Time.deltaTime*rotationDamping);
   }
  currentSpeed += accel *accel;

  transform.Translate(0, 0, Time.deltaTime * currentSpeed);

  if(currentSpeed >= speedLimit)
   {
     currentSpeed = speedLimit;  									
   } 
 }

}   
