using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scenes as a player would, from a given set of saved PlayerPrefs.
static class Play
{
    public const string Race = "type=1 x=2 start=1 levels=0.65 horse=0 track=0 sound=0";

    public static void Start(string scene, string prefs = "")
    {
        Game.Register();
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        foreach (var pref in prefs.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=')))
            if (pref[1].Contains('.')) PlayerPrefs.SetFloat(pref[0], float.Parse(pref[1], CultureInfo.InvariantCulture));
            else PlayerPrefs.SetInt(pref[0], int.Parse(pref[1]));
        Application.LoadLevel(scene);
        Game.Step();
    }

    public static void Run(params string[] lines)
    {
        foreach (var line in lines) Game.Run(line);
    }

    // What the game prints to the console while it plays.
    public static string Printed(Action play)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try { play(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    public static GameObject Obj(string name) => PlayerLoop.objects.First(o => o.name == name);
    public static T Get<T>(string name) => Obj(name).GetComponent<T>();
    public static bool Shown(string name) => Obj(name).activeInHierarchy;
    public static GameObject Selected => UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;

    // Puts an object down somewhere on a line of colliders (an obstacle, a checkpoint), then plays a frame.
    public static void Touch(GameObject mover, string line, int at = 10)
    {
        mover.transform.position = Obj(line).GetComponents<SphereCollider>()[at].center;
        Game.Step();
    }
}
