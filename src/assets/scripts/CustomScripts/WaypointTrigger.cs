/*
 * Advances mover's waypoint index on each wp1 trigger entered, and wraps it to 0 once it passes
 * the array.
 */
using UnityEngine;


public class WaypointTrigger : MonoBehaviour 
{
    public automove1 mover;
    void Start()
    {
        
    }
    void Update()
    {
        if (mover.WPindexPointer >= mover.waypoints.Length)
            mover.WPindexPointer = 0;

    }
    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "wp1")
        {
                mover.WPindexPointer++;       
        }
    }
}
