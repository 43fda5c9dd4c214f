using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class RaceRanking : MonoBehaviour {

    public int ranking;
	int laps;
    public int[] lapcount = new int[8];
    public int[] horses = new int[8];
    public int[] temphorses = new int[8];
    public int[] myrank = new int[8] { 1, 2, 3, 4, 5, 6, 7, 8 };
	int lap;
	bool gameover;
    public Text postxt;
    public Text laptxt;
	// Use this for initialization
	void Start () {
		laps=PlayerPrefs.GetInt("x");
	}
	
	void fun()
	{
		gameover=true;
	}
	// Update is called once per frame
	void Update () {
		if(lap<=laps)
	{
		lap = lapcount [0] + 1;

	}
    
    if (PlayerPrefs.GetInt("type") != 3)
    {
        if (lap <= laps)
        {
            if (!gameover)
            {
                postxt.text = ranking + " / 8";
                laptxt.text = lap + " / " + laps;

            }
        }

        else
        {
            if (!gameover)
            {
                postxt.transform.parent.gameObject.SetActive(false);
                laptxt.transform.parent.gameObject.SetActive(false);
            }
        }
    }
    else
    {
        if (!gameover)
        {
            postxt.transform.parent.gameObject.SetActive(false);
            laptxt.transform.parent.gameObject.SetActive(false);
        }
    }
        
	}
}
