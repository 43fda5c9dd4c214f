/*
 * Pause menu: a toggle sets flag, and the next Update applies it by setting Time.timeScale,
 * pausing or playing every listed audio source and showing or hiding the menu object obj.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;

public class pause : MonoBehaviour {

	public bool paused;
	public AudioSource[] audioSources;
	public bool flag;
    public GameObject obj;
    public GameObject firstSelected;
    public GameObject[] disable;
void Awake ()
	{
	    // With sound on, only the sources from index 13 up start here.
	    if (PlayerPrefs.GetInt("sound") == 0)
	    {
	        for (int i = 13; i < audioSources.Length; i++)
	        {
	            audioSources[i].Play();
	        }
	    }
        foreach (GameObject x in disable)
        {
            x.SetActive(false);
        }
    }
void Start () 
	{
        
    }
	
	void Update () 
	{
        // flag makes each toggle apply once, whether it came from Escape or from resume.
        if (flag)
        {
            if (paused)
            {
                Time.timeScale = 0;
                flag = false;
                for (int i =0; i<audioSources.Length;i++)
                {
                    audioSources[i].Pause();
                }
                obj.SetActive(true);
            }
            else
            {
                // On resume, a sound preference of 1 keeps every source paused.
                if (PlayerPrefs.GetInt("sound") == 1)
                {
                    for (int i = 0; i < audioSources.Length; i++)
                    {
                        audioSources[i].Pause();
                    }
                }
                else
                {
                    for (int i = 0; i < audioSources.Length; i++)
                    {
                        audioSources[i].Play();
                    }
                }

                obj.SetActive(false);
                Time.timeScale = 1;
                flag = false;

            }
        }

       // Escape flips paused for the flag pass on the next frame and moves UI focus to
       // firstSelected.
       if (Input.GetKeyDown(KeyCode.Escape))
       {
           paused = !paused;
           flag = true;
            EventSystem.current.SetSelectedGameObject(firstSelected);
            
	    }
	}
    public void resume()
    {
        paused = !paused;
        flag = true;
    }
    public void restart()
    {
        // timeScale is global and would stay 0 after a pause across the load.
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
    }
    public void home()
    {
        Time.timeScale = 1;
        Application.LoadLevel("menu");
    }
    
}
