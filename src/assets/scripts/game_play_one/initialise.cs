using UnityEngine;
using System.Security.Cryptography;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class initialise : MonoBehaviour
{
    // Use this for initialization
    private void Start ()
    {
        Unibiller.onBillerReady += onBillerReady;
        Unibiller.Initialise ();
    }

    private void onBillerReady (UnibillState state)
    {
        Debug.Log ("onBillerReady:" + state);
    }
}
