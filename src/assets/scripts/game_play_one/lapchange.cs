using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class lapchange : MonoBehaviour {
    int index = 1;
    public Image img;
    public Sprite[] sprites;
    public Button fwd_btn;
    public Button bkd_btn;
    // Use this for initialization
    void Start()
    {
        PlayerPrefs.SetInt("x", 2);
        PlayerPrefs.Save();
    }

    public void ForwardLap()
    {
        index++;
        if (index > 4)
        {
            index = 4;
        }
        for (int j = 0; j < 5; j++)
        {
            if (j == index)
            {
                img.sprite = sprites[j];
                if (j == 0)
                {
                    PlayerPrefs.SetInt("x", 1);
                    PlayerPrefs.Save();
                }
                else if (j == 1)
                {
                    PlayerPrefs.SetInt("x", 2);
                    PlayerPrefs.Save();
                }
                else if (j == 2)
                {
                    PlayerPrefs.SetInt("x", 3);
                    PlayerPrefs.Save();
                }
                else if (j == 3)
                {
                    PlayerPrefs.SetInt("x", 5);
                    PlayerPrefs.Save();
                }
                else
                {
                    PlayerPrefs.SetInt("x", 10);
                    PlayerPrefs.Save();
                }
            }
        }
    }

    public void BackwardLap()
    {
        index--;
        if (index < 0)
        {
            index = 0;
        }
        for (int j = 0; j < 5; j++)
        {
            if (j == index)
            {
                img.sprite = sprites[j];
                if (j == 0)
                {
                    PlayerPrefs.SetInt("x", 1);
                    PlayerPrefs.Save();
                }
                else if (j == 1)
                {
                    PlayerPrefs.SetInt("x", 2);
                    PlayerPrefs.Save();
                }
                else if (j == 2)
                {
                    PlayerPrefs.SetInt("x", 3);
                    PlayerPrefs.Save();
                }
                else if (j == 3)
                {
                    PlayerPrefs.SetInt("x", 5);
                    PlayerPrefs.Save();
                }
                else
                {
                    PlayerPrefs.SetInt("x", 10);
                    PlayerPrefs.Save();
                }
            }
        }
    }
}
