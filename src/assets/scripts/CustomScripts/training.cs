/*
 * Opens race controls one second after load by saving start as 1.
 */
using UnityEngine;

public class training : MonoBehaviour {

	void Awake ()
	{
	    Invoke("fun", 1f);
	}
	void fun()
    {
        PlayerPrefs.SetInt("start",1);
        PlayerPrefs.Save();
    }
}
