/*
 * Horse shop screen: it shows one horse model at a time from horses and lets the player step
 * through them. The pick is stored in the horse preference, and the scene for the chosen game type
 * is loaded. Buttons for locked horses start a Unibiller purchase, which the purchase component
 * records.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class shophorses : MonoBehaviour 
{
    public GameObject[] horses;
    public GameObject[] locks;
    public Button unlockall;
    
    /// <summary>
    /// Loops every horse's animation and starts the screen's audio when the sound preference is 0.
    /// </summary>
    void Awake()
    {
        for (int i = 0; i < horses.Length; i++)
        {
            horses[i].GetComponent<Animation>().wrapMode = WrapMode.Loop;
        }
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            GetComponent<AudioSource>().Play();
        }
    }

    void Start() 
	{
         
	}
    /// <summary>
    /// Hides the first active horse among indices 0 to 4 and shows the next one. When only horse 5
    /// is active nothing changes, and horses needs at least six entries.
    /// </summary>
    public void NextHorse()
    {
        for (int i = 0; i < 5; i++)
        {
            if (horses[i].activeInHierarchy)
            {
                horses[i].SetActive(false);
                horses[i + 1].SetActive(true);
                break;
            }
        }
    }    
    /// <summary>
    /// Walks from index 5 down to 1 and moves the first active horse one step back; with horse 0
    /// shown, the loop exits without a change.
    /// </summary>
    public void PreviousHorse()
    {
        for (int i = 5; i >= 0; i--)
        {
            if (i == 0)
                break;
            if (horses[i].activeInHierarchy)
            {
                horses[i].SetActive(false);
                horses[i - 1].SetActive(true);
                break;
            }
        }
    }
    /// <summary>
    /// Saves the index of the first active horse among 0 to 5 as horse. It then loads game_normal,
    /// game_hurdles or time_trial for type 1, 2 or 3; any other type saves the pick but stays on
    /// this screen.
    /// </summary>
    public void select()
    {
        if (horses[0].activeInHierarchy)
        {
            PlayerPrefs.SetInt("horse",0);
            PlayerPrefs.Save();
            if (PlayerPrefs.GetInt("type")==1)
                Application.LoadLevel("game_normal");
            else if (PlayerPrefs.GetInt("type") == 2)
                Application.LoadLevel("game_hurdles");
            else if (PlayerPrefs.GetInt("type") == 3)
                Application.LoadLevel("time_trial");

        }
        else if (horses[1].activeInHierarchy)
        {
            PlayerPrefs.SetInt("horse", 1);
            PlayerPrefs.Save();
            if (PlayerPrefs.GetInt("type") == 1)
                Application.LoadLevel("game_normal");
            else if (PlayerPrefs.GetInt("type") == 2)
                Application.LoadLevel("game_hurdles");
            else if (PlayerPrefs.GetInt("type") == 3)
                Application.LoadLevel("time_trial");

        }
        else if (horses[2].activeInHierarchy)
        {
            PlayerPrefs.SetInt("horse", 2);
            PlayerPrefs.Save();
            if (PlayerPrefs.GetInt("type") == 1)
                Application.LoadLevel("game_normal");
            else if (PlayerPrefs.GetInt("type") == 2)
                Application.LoadLevel("game_hurdles");
            else if (PlayerPrefs.GetInt("type") == 3)
                Application.LoadLevel("time_trial");

        }
        else if (horses[3].activeInHierarchy)
        {
            PlayerPrefs.SetInt("horse", 3);
            PlayerPrefs.Save();

            if (PlayerPrefs.GetInt("type") == 1)
                Application.LoadLevel("game_normal");
            else if (PlayerPrefs.GetInt("type") == 2)
                Application.LoadLevel("game_hurdles");
            else if (PlayerPrefs.GetInt("type") == 3)
                Application.LoadLevel("time_trial");

        }
        else if (horses[4].activeInHierarchy)
        {
            PlayerPrefs.SetInt("horse", 4);
            PlayerPrefs.Save();
            if (PlayerPrefs.GetInt("type") == 1)
                Application.LoadLevel("game_normal");
            else if (PlayerPrefs.GetInt("type") == 2)
                Application.LoadLevel("game_hurdles");
            else if (PlayerPrefs.GetInt("type") == 3)
                Application.LoadLevel("time_trial");
        }
        else if (horses[5].activeInHierarchy)
        { 
            PlayerPrefs.SetInt("horse", 5);
            PlayerPrefs.Save();
            if (PlayerPrefs.GetInt("type") == 1)
                Application.LoadLevel("game_normal");
            else if (PlayerPrefs.GetInt("type") == 2)
                Application.LoadLevel("game_hurdles");
            else if (PlayerPrefs.GetInt("type") == 3)
                Application.LoadLevel("time_trial");
        }

    }
    /// <summary>
    /// The back flag is saved before the load, so it is already stored when the menu scene starts.
    /// </summary>
    public void GoBack()
    {
        PlayerPrefs.SetInt("back", 1);
        PlayerPrefs.Save();
        Application.LoadLevel("menu");
    }
    /// <summary>
    /// Buys AllNonConsumablePurchasableItems[5], while lock1 to lock5 buy indices 0 to 4, so the
    /// order of that list decides what each button sells. Each then gives focus to the object named
    /// select for controller navigation.
    /// </summary>
    public void unlock()
    {
        Unibiller.initiatePurchase(Unibiller.AllNonConsumablePurchasableItems[5]);
        Debug.Log("clicked");
        EventSystem.current.SetSelectedGameObject(GameObject.Find("select"));
    }
    public void lock1()
    {
        Unibiller.initiatePurchase(Unibiller.AllNonConsumablePurchasableItems[0]);
        Debug.Log("clicked");
        EventSystem.current.SetSelectedGameObject(GameObject.Find("select"));
    }
    public void lock2()
    {
        Unibiller.initiatePurchase(Unibiller.AllNonConsumablePurchasableItems[1]);
        Debug.Log("clicked");
        EventSystem.current.SetSelectedGameObject(GameObject.Find("select"));
    }
    public void lock3()
    {
        Unibiller.initiatePurchase(Unibiller.AllNonConsumablePurchasableItems[2]);
        Debug.Log("clicked");
        EventSystem.current.SetSelectedGameObject(GameObject.Find("select"));
    }
    public void lock4()
    {
        Unibiller.initiatePurchase(Unibiller.AllNonConsumablePurchasableItems[3]);
        Debug.Log("clicked");
        EventSystem.current.SetSelectedGameObject(GameObject.Find("select"));
    }
    public void lock5()
    {
        Unibiller.initiatePurchase(Unibiller.AllNonConsumablePurchasableItems[4]);
        Debug.Log("clicked");
        EventSystem.current.SetSelectedGameObject(GameObject.Find("select"));
    }
	/// <summary>
	/// Runs every frame. It hides locks 1 to 5 and then all locks, and disables unlockall, so a
	/// lock shown elsewhere is hidden again next frame; locks needs at least six entries.
	/// </summary>
	void Update () 
	{
        locks[1].SetActive(false);
        locks[2].SetActive(false );
        locks[3].SetActive(false );
        locks[4].SetActive( false);
        locks[5].SetActive( false );

        unlockall.interactable = false;     

        foreach(GameObject g in locks)
        {
            g.SetActive(false);
        }

	}
}
