using UnityEngine;

public class finishline : MonoBehaviour {
    public bool finish;
	// Use this for initialization
	void Start () {
	
	}
	
	void fun()
	{
	}
	// Update is called once per frame
	void Update () {
		if(finish)
		{
					
		
		}
	}
	
	

	void OnTriggerEnter (Collider col) {
        if (col.gameObject.tag == "head")
        {
            finish = true;
        }
	}
}
