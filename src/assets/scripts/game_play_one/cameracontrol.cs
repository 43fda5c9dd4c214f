using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
public class cameracontrol : MonoBehaviour {
    public Camera[] cameras;
    public GameObject maincamera;
    int type;
    public GameObject[] panels;
    public GameObject[] UIbtns;
    public GameObject soundon;
    public GameObject soundoff;
    public Button[] locks;
    public GameObject[] disable;
    void Start()
    {
        
        PlayerPrefs.SetInt("start", 1);
        PlayerPrefs.SetFloat("levels", 0.65f);
        PlayerPrefs.Save();
        camera3();
        Time.timeScale = 1;
        maincamera.GetComponent<Animation>().wrapMode = WrapMode.Loop;
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            GetComponent<AudioSource>().Play();
            soundon.SetActive(true);
            soundoff.SetActive(false);

        }
        else
        {
            soundon.SetActive(false);
            soundoff.SetActive(true);

        }

     
      foreach(GameObject dis in disable) 
      {
        dis.SetActive(false);
      }

    }
void FixedUpdate()
{
    foreach(Button but in locks)
    {
       but.interactable=false;
    }
   locks[0].gameObject.SetActive(false);
   locks[1].gameObject.SetActive(false);
}
    void camera3()
    {
        cameras[3].enabled = false;
        cameras[2].enabled = false;
        cameras[1].enabled = true;
        Invoke("camera2", 10);
    }
    void camera2()
    {
        cameras[3].enabled = false;
        cameras[2].enabled = true;
        cameras[1].enabled = false;
        Invoke("camera1", 6);
    }
    void camera1()
    {
        cameras[1].enabled = false;
        cameras[2].enabled = false;
        cameras[3].enabled = true;
        Invoke("camera3", 6);
    }
    public void play()
    {
        
        panels[0].SetActive(false);
        panels[1].SetActive(true);
        EventSystem.current.SetSelectedGameObject(UIbtns[1]);
    }
    public void help()
    {
        Application.LoadLevel("help");
    }
    public void moregames()
    {
        Application.OpenURL("http://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=SAMPLE%20STUDIO&node=2350149011");
    }
    public void credits()
    {
        Application.LoadLevel("CREDITS 2");

    }
    public void restore()
    {
         Unibiller.restoreTransactions();
    }
    public void quit()
    {
        Application.Quit();
    }
    public void OpenFacebook()
    {
        Application.OpenURL("https://www.facebook.com/samplestudio");
    }
    public void twitter()
    {
        Application.OpenURL("https://twitter.com/samplestudio");
    }
    public void soundon_fun()
    {
        PlayerPrefs.SetInt("sound", 1);
        PlayerPrefs.Save();
        soundon.SetActive(false);
        soundoff.SetActive(true);
        GetComponent<AudioSource>().Pause();
        EventSystem.current.SetSelectedGameObject(soundoff.gameObject);
    }
    public void soundoff_fun()
    {
        PlayerPrefs.SetInt("sound", 0);
        PlayerPrefs.Save();
        soundon.SetActive(true);
        soundoff.SetActive(false);
        GetComponent<AudioSource>().Play();
        EventSystem.current.SetSelectedGameObject(soundon.gameObject);
    }
    public void back1()
    {
        panels[0].SetActive(true);
        panels[1].SetActive(false);
        EventSystem.current.SetSelectedGameObject(UIbtns[0]);
    }
    public void normal()
    {
        type = 1;
        panels[1].SetActive(false);
        panels[2].SetActive(true);
        EventSystem.current.SetSelectedGameObject(UIbtns[2]);
    }
    public void hurdles()
    {
        type = 2;
        panels[1].SetActive(false);
        panels[2].SetActive(true);
        EventSystem.current.SetSelectedGameObject(UIbtns[2]);
    }
    public void timetrial()
    {
        panels[1].SetActive(false);
        panels[3].SetActive(true);
        EventSystem.current.SetSelectedGameObject(UIbtns[3]);
    }
    public void lock_fun()
    {
        Unibiller.initiatePurchase(Unibiller.AllNonConsumablePurchasableItems[6]);
    }
    public void training()
    {

        PlayerPrefs.SetInt("type", 5);
        PlayerPrefs.Save();
        Application.LoadLevel("game_training");
    }

    public void back2()
    {
        panels[1].SetActive(true);
        panels[2].SetActive(false);
        EventSystem.current.SetSelectedGameObject(UIbtns[1]);
    }
    public void easy()
    {
        PlayerPrefs.SetFloat("levels",0.67f);
        
        PlayerPrefs.Save();
        if (type == 1)
        {
            PlayerPrefs.SetInt("type", 1);
        }
        else if (type == 2)
        {
            PlayerPrefs.SetInt("type", 2);
        }
        Application.LoadLevel("horseselection");
        PlayerPrefs.SetInt("level", 0);//for level 1
        PlayerPrefs.Save();
    }
    public void medium()
    {
        PlayerPrefs.SetFloat("levels", 0.65f);
        PlayerPrefs.Save();
        if (type == 1)
        {
            PlayerPrefs.SetInt("type", 1);
        }
        else if (type == 2)
        {
            PlayerPrefs.SetInt("type", 2);
        }
        Application.LoadLevel("horseselection");
        PlayerPrefs.SetInt("level", 1);//for level 2
        PlayerPrefs.Save();
    }
    public void hard()
    {
        PlayerPrefs.SetFloat("levels", 0.63f);
        PlayerPrefs.Save();
        if (type == 1)
        {
            PlayerPrefs.SetInt("type", 1);
        }
        else if (type == 2)
        {
            PlayerPrefs.SetInt("type", 2);
        }
        Application.LoadLevel("horseselection");
        PlayerPrefs.SetInt("level", 2);//for level 3
        PlayerPrefs.Save();
    }

    public void back3()
    {
        panels[1].SetActive(true);
        panels[3].SetActive(false);
        EventSystem.current.SetSelectedGameObject(UIbtns[1]);
    }
    public void track1()
    {
       PlayerPrefs.SetInt("track",0);
       PlayerPrefs.SetInt("type", 3);
       PlayerPrefs.Save();
       Application.LoadLevel("horseselection");
    }
    public void track2()
    {
        PlayerPrefs.SetInt("track", 1);
        PlayerPrefs.SetInt("type", 3);
        PlayerPrefs.Save();
        Application.LoadLevel("horseselection");
    }
    public void track3()
    {
        PlayerPrefs.SetInt("track", 2);
        PlayerPrefs.SetInt("type", 3);
        PlayerPrefs.Save();
        Application.LoadLevel("horseselection");
    }
    public void track4()
    {
        PlayerPrefs.SetInt("track", 3);
        PlayerPrefs.SetInt("type", 3);
        PlayerPrefs.Save();
        Application.LoadLevel("horseselection");
    }
    public void track5()
    {
        PlayerPrefs.SetInt("track", 4);
        PlayerPrefs.SetInt("type", 3);
        PlayerPrefs.Save();
        Application.LoadLevel("horseselection");
    }
   
}
