// The host's part: what Unity does for the game. It builds each scene's objects with the game's own classes,
// wired as the scene holds them (art is a blank, named placeholder), loads "menu", and plays from typed lines.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using InControl;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    static bool quit;
    static readonly Dictionary<string, TouchPhase> fingers = new Dictionary<string, TouchPhase>();

    public static void Main()
    {
        Register();
        Application.quitting += () => quit = true;
        Application.LoadLevel("menu");
        Step();
        string line;
        while (!quit && (line = Console.ReadLine()) != null) Run(line);
    }

    public static void Register()
    {
        if (SceneManager.scenes.Count > 0) return;
        Scene("menu", Menu);
        Scene("horseselection", HorseSelection);
        Scene("game_normal", () => Track(false, false, true));
        Scene("game_hurdles", () => Track(true, false, true));
        Scene("time_trial", () => Track(false, true, true));
        Scene("game_training", Training);
        Scene("help", () => { });
        Scene("CREDITS 2", () => { });
    }

    static void Scene(string name, Action build) => SceneManager.scenes.Add((name, () => { Console.WriteLine("scene " + name); build(); }));

    // One typed line: click, press, release, tilt, wait or show.
    public static void Run(string line)
    {
        var words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1] : "";
        float number;
        if (words[0] == "click")
        {
            var target = PlayerLoop.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>())
                .FirstOrDefault(b => b.GetType().GetMethod(arg, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null);
            if (target == null) { Console.WriteLine("nothing answers click " + arg); return; }
            PlayerLoop.Send(target, arg);
            Step();
        }
        else if (words[0] == "press" || words[0] == "release")
        {
            if (!Hold(arg, words[0] == "press")) Console.WriteLine("no key, control or touch button " + arg);
        }
        else if (words[0] == "tilt" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            Input.acceleration = new Vector3(number, 0, 0);
        else if (words[0] == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            for (int i = 0; i < Math.Round(number * 50) && !quit; i++) Step();
        else if (words[0] == "show") Show();
        else Console.WriteLine("unknown: " + line);
    }

    static bool Hold(string name, bool down)
    {
        if (Enum.TryParse(name, out KeyCode key)) { if (down) Input.Press(key); else Input.Release(key); }
        else if (Enum.TryParse(name, out InputControlType type)) InputManager.ActiveDevice.GetControl(type).Press(down);
        else if (PlayerLoop.objects.Any(o => o.name == name && o.GetComponent<GUITexture>())) fingers[name] = down ? TouchPhase.Began : TouchPhase.Ended;
        else return false;
        return true;
    }

    // One frame, with the touches held on the on-screen buttons.
    public static void Step()
    {
        Input.touches = fingers.Select(f => new Touch { phase = f.Value, position = Centre(f.Key) }).ToArray();
        PlayerLoop.Frame();
        foreach (var f in fingers.ToList())
            if (f.Value == TouchPhase.Ended) fingers.Remove(f.Key);
            else fingers[f.Key] = TouchPhase.Stationary;
    }

    static Vector2 Centre(string button)
    {
        var rect = PlayerLoop.objects.Select(o => o.GetComponent<GUITexture>()).FirstOrDefault(t => t && t.gameObject.name == button)?.pixelInset ?? default;
        return new Vector2(rect.x + rect.width / 2, rect.y + rect.height / 2);
    }

    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevelName + ", time " + Time.time.ToString("F2", CultureInfo.InvariantCulture));
        foreach (var o in PlayerLoop.objects.Where(o => o.activeInHierarchy))
        {
            var parts = new List<string>();
            foreach (var c in o.GetComponents<Component>())
                if (c is Text t) parts.Add("text \"" + t.text + "\"");
                else if (c is Image i && i.sprite) parts.Add("sprite " + i.sprite.name);
                else if (c is Camera cam && cam.enabled) parts.Add("camera");
                else if (c is Animation a && a.clips.Any()) parts.Add("clip " + string.Join(" + ", a.clips));
                else if (c is AudioSource s && s.isPlaying && !parts.Contains("sound")) parts.Add("sound");
                else if (c is HorseMover || c is automove1) parts.Add("at " + o.transform.position);
            if (EventSystem.current.currentSelectedGameObject == o) parts.Add("selected");
            if (parts.Count > 0) Console.WriteLine("  " + o.name + ": " + string.Join(", ", parts));
        }
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true, bool art = false)
    {
        var g = new GameObject(name);
        g.transform.parent = parent?.transform;
        if (art) g.AddComponent<Image>().sprite = new Sprite { name = name };
        if (!active) g.SetActive(false);
        return g;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() => Make(name, parent, active, true).AddComponent<T>();

    static GameObject Body(GameObject g, Vector3 at, float radius, string tag = null, bool trigger = false)
    {
        g.transform.localPosition = at;
        var c = g.AddComponent<SphereCollider>();
        c.radius = radius;
        c.isTrigger = trigger;
        if (tag != null) g.tag = tag;
        return g;
    }

    static void Menu()
    {
        var main = Make("cameracontrol");
        main.AddComponent<AudioSource>();
        var control = main.AddComponent<cameracontrol>();
        control.cameras = Enumerable.Range(0, 4).Select(i => Make("camera" + i).AddComponent<Camera>()).ToArray();
        control.cameras[0].enabled = false;
        control.maincamera = Make("main camera");
        control.maincamera.AddComponent<Animation>();
        control.panels = new[] { "main", "play", "difficulty", "tracks" }.Select((n, i) => Make(n + " panel", null, i == 0, true)).ToArray();
        var buttons = new[] { "play help credits moregames OpenFacebook twitter restore quit training", "normal hurdles timetrial back1",
            "easy medium hard back2", "track1 track2 track3 track4 track5 back3" };
        control.UIbtns = buttons.Select((b, i) => b.Split(' ').Select(n => Add<Button>(n, control.panels[i]).gameObject).ToList()[0]).ToArray();
        control.soundon = Make("sound on", null, true, true);
        control.soundoff = Make("sound off", null, true, true);
        control.locks = new[] { Add<Button>("lock0"), Add<Button>("lock1") };
        control.disable = new[] { Make("disable", null, true, true) };
        Make("initialise").AddComponent<initialise>();
        Make("purchase").AddComponent<purchase>();
    }

    static void HorseSelection()
    {
        var shop = Make("shophorses");
        shop.AddComponent<AudioSource>();
        var horses = shop.AddComponent<shophorses>();
        horses.horses = Enumerable.Range(0, 6).Select(i => Add<Animation>("horse" + i, null, i == 0).gameObject).ToArray();
        horses.locks = Enumerable.Range(0, 6).Select(i => Make("lock" + i, null, true, true)).ToArray();
        horses.unlockall = Add<Button>("unlock");
        var laps = Make("lapchange").AddComponent<lapchange>();
        laps.sprites = new[] { 1, 2, 3, 5, 10 }.Select(n => new Sprite { name = "laps " + n }).ToArray();
        laps.img = Make("laps").AddComponent<Image>();
        laps.img.sprite = laps.sprites[1];
        laps.fwd_btn = Add<Button>("forward");
        laps.bkd_btn = Add<Button>("backward");
        Add<Button>("select");
    }

    // The track: eight lanes 5.2 units apart round (32.5, 0, -9.3), where a rider holding Up and Right circles;
    // the player's lane (wp8) is the fifth, of 37.2 units radius, and the race starts at 16 degrees round it.
    static float Ring(int k) => k == 8 ? 4 : k == 1 ? 7.4f : k <= 5 ? k - 2 : k - 1;
    static Vector3 Point(float ring, float degrees)
    {
        double a = degrees * Math.PI / 180;
        float radius = 16.4f + 5.2f * ring;
        return new Vector3(32.5f - radius * (float)Math.Cos(a), 0, -9.3f + radius * (float)Math.Sin(a));
    }

    // A line of sphere colliders across the track, between two of each lane's waypoints.
    static GameObject Line(GameObject g, float degrees, bool trigger, string tag = "Untagged")
    {
        g.tag = tag;
        for (float ring = -0.5f; ring <= 7.9f; ring += 0.3f)
        {
            var c = g.AddComponent<SphereCollider>();
            c.radius = 1;
            c.center = Point(ring, degrees);
            c.isTrigger = trigger;
        }
        return g;
    }

    static void Training()
    {
        Make("training").AddComponent<training>();
        Track(true, false, false);
    }

    static void Track(bool obstacles, bool trial, bool race)
    {
        RaceRanking ranking = null;
        finishline[] finish = new finishline[0];
        if (race)
        {
            ranking = Make("RaceRanking").AddComponent<RaceRanking>();
            ranking.postxt = Make("position", Make("position panel")).AddComponent<Text>();
            ranking.laptxt = Make("lap", Make("lap panel")).AddComponent<Text>();
            var gate = Make("start gate", null, true, true);
            if (trial) finish = new[] { Line(Make("finish line", gate), 0, true).AddComponent<finishline>() };
            var cp = Make("checkpoint").AddComponent<checkpoint>();
            cp.StartGate = gate;
            cp.Ranking = ranking;
            cp.cp1_obj = Line(Make("checkpoint1"), 36, true).AddComponent<Checkpoint1Trigger>();
            cp.cp2_obj = Line(Make("checkpoint2"), 126, true).AddComponent<Checkpoint2Trigger>();
            cp.cp3_obj = Line(Make("checkpoint3"), 216, true).AddComponent<Checkpoint3Trigger>();
            cp.cp4_obj = Line(Make("checkpoint4"), 306, true).AddComponent<Checkpoint4Trigger>();
            Make("levelselection").AddComponent<levelselection>().tracks = Enumerable.Range(1, 5).Select(i => Make("track" + i, null, false, true)).ToArray();
        }
        var lanes = Enumerable.Range(1, 8).Select(k => Enumerable.Range(1, 20)
            .Select(j => Body(Make("wp" + k), Point(Ring(k), j * 18 + 9), 2, "wp" + k, true).transform).ToArray()).ToArray();
        if (obstacles)
        {
            var hurdles = Make("hurdles", null, true, true);
            Line(Make("obstacle", hurdles), 90, false, "obstacle");
            Line(Make("obstacle", hurdles), 270, false, "obstacle");
        }

        var hud = Make("hud");
        var jump = Add<GUITexture>("jump", hud);
        jump.pixelInset = new Rect(0, 0, 100, 100);
        var run = Add<GUITexture>("run", hud);
        run.pixelInset = new Rect(100, 0, 100, 100);
        var view = Add<GUITexture>("camera", hud);
        view.pixelInset = new Rect(200, 0, 100, 100);
        var health = Enumerable.Range(0, 6).Select(i => Make("health" + i, hud, i == 0, true)).ToArray();
        var result = Make("result", hud, false, true);

        var player = Make("player");
        var riders = Enumerable.Range(0, 6).Select(i =>
        {
            var horse = Body(Make("horse" + i, player, false), Vector3.zero, 0.5f, "wp8");
            horse.AddComponent<Animation>();
            horse.AddComponent<AudioSource>();
            horse.AddComponent<AudioSource>();
            var mover = horse.AddComponent<HorseMover>();
            mover.Ranking = ranking;
            mover.health = health;
            mover.FinishLines = finish;
            mover.result = result;
            mover.buttons = new[] { jump, run };
            if (race) horse.AddComponent<RankingTracker>().Ranking = ranking;
            Body(Make("head", horse), new Vector3(0, 1, 0), 0.4f, "head");
            var jockey = Make(i == 0 ? "carl" : "jockey" + i, horse);
            jockey.AddComponent<Animation>();
            jockey.AddComponent<playercontrol>().run = run;
            return horse;
        }).ToArray();

        for (int k = 1; k <= 7; k++)
        {
            var rival = Body(Make("rival" + k), Point(Ring(k), 16), 0.5f);
            rival.AddComponent<Animation>();
            var mover = rival.AddComponent<automove1>();
            mover.waypoints = lanes[k - 1];
            if (k == 1) rival.AddComponent<WaypointTrigger>().mover = mover;
            if (race) rival.AddComponent<RankingTracker>().Ranking = ranking;
            Body(Make("head" + k, rival), new Vector3(0, 1, 0), 0.4f, "head" + k);
        }

        var cameras = Make("cameraview").AddComponent<cameraview>();
        cameras.cameras = Enumerable.Range(0, 5).Select(i => Make("view" + i, null, i == 0).AddComponent<Camera>().gameObject).ToArray();
        cameras.player = player;
        cameras.tags = Make("name tags", null, true, true);
        cameras.button = view;

        var hooves = Make("hooves").AddComponent<AudioSource>();
        var all = Make("horses").AddComponent<horses>();
        all.horse = riders;
        all.horseAudioSources = new[] { hooves };
        var pause = Make("pause").AddComponent<pause>();
        pause.audioSources = riders.SelectMany(r => r.GetComponents<AudioSource>()).Concat(new[] { hooves, Make("music").AddComponent<AudioSource>() }).ToArray();
        pause.obj = Make("pause menu", null, false, true);
        pause.firstSelected = Add<Button>("resume", pause.obj).gameObject;
        Add<Button>("restart", pause.obj);
        Add<Button>("home", pause.obj);
        pause.disable = new[] { Make("disable", null, true, true) };
    }
}
