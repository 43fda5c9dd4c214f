using UnityEngine;

public class horses : MonoBehaviour {
    public GameObject[] horse;
    bool flag ;
    public AudioSource[] horseAudioSources;
	// Use this for initialization
	void Awake () {
        if (PlayerPrefs.GetInt("horse") == 0)
        {
            horse[0].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("horse") == 1)
        {
            horse[1].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("horse") == 2)
        {
            horse[2].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("horse") == 3)
        {
            horse[3].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("horse") == 4)
        {
            horse[4].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("horse") == 5)
        {
            horse[5].SetActive(true);
        }
	}
    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("start") == 1)
        {
            if (!flag)
            {
                if (PlayerPrefs.GetInt("sound") == 0)
                {
                    for (int i = 0; i < horseAudioSources.Length; i++)
                    {
                        horseAudioSources[i].Play();
                    }
                    flag = true;
                }
            }
        }
    }
}
