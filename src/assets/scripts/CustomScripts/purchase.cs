/*
 * Turns completed Unibiller purchases into unlock flags in PlayerPrefs. Start subscribes
 * onPurchased to onPurchaseComplete, and each handled item id sets its key to 1 and saves at once.
 * Five ids unlock one horse each, one unlocks all five and sets allhorses, and one sets full.
 */
using UnityEngine;
using UnityEngine.UI;

public class purchase : MonoBehaviour {
    void Start()
    {
        Unibiller.onPurchaseComplete += onPurchased;
    }
    /// <summary>
    /// Ids are compared one by one, so an unknown id only reaches the log lines at the end.
    /// </summary>
    private void onPurchased(PurchasableItem item)
    {
        if (item.Id == "352149360")
        {   
            PlayerPrefs.SetInt("horse1", 1);
            PlayerPrefs.Save();

            Debug.Log("horse1 purchased");
        }
        if (item.Id == "1524844711")
        {
            PlayerPrefs.SetInt("horse2", 1);
            PlayerPrefs.Save();
            Debug.Log("horse2 Purchased");
        }
        if (item.Id == "1779941277")
        {
            PlayerPrefs.SetInt("horse3", 1);
            PlayerPrefs.Save();
            Debug.Log("horse3 Purchased");
        }
        if (item.Id == "1050231029")
        {   
            PlayerPrefs.SetInt("horse4", 1);
            PlayerPrefs.Save();
            Debug.Log("horse4 Purchased");
        }
        if (item.Id == "1428507098")
        { 
            PlayerPrefs.SetInt("horse5", 1);
            PlayerPrefs.Save();
            Debug.Log("horse5 Purchased");
        }
        if (item.Id == "33143888")
        {
            PlayerPrefs.SetInt("horse1", 1);
            PlayerPrefs.SetInt("horse2", 1);
            PlayerPrefs.SetInt("horse3", 1);
            PlayerPrefs.SetInt("horse4", 1);
            PlayerPrefs.SetInt("horse5", 1);
            // Each single-horse key is written too, so checks of horse1 to horse5 see them
            // unlocked.
            PlayerPrefs.SetInt("allhorses", 1);
            PlayerPrefs.Save();
            Debug.Log("all horses Purchased");
        }
        if (item.Id == "1167781941")
        {
            PlayerPrefs.SetInt("full", 1);
            PlayerPrefs.Save();
            Debug.Log("upgrade 2 full");
        }
        Debug.Log("Purchase OK: " + item.Id);
        // Logs how many times Unibiller has recorded this item as purchased.
        Debug.Log(string.Format("{0} has now been purchased {1} times.", item.name, Unibiller.GetPurchaseCount(item)));
    }
}
