// The start: does the engine's part. It builds the game's scenes (Scenes.cs), starts in Title
// and runs the typed commands, one a line, until quit, the end of input or Application.Quit.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static partial class Play
{
    static void Main()
    {
        Launch();
        string line;
        // The loop checks Engine.quit first, so no further line is read once Application.Quit has
        // run; end of input or a "quit" line also ends it.
        while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            // A failing command, such as an unknown key name or a bad number for wait, prints its
            // exception and the loop reads on.
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e);
            }
        }
        // Frames save their own changes, but a UI button click runs no frame, so what it changed
        // reaches the file only here.
        PlayerPrefs.Save();
    }

    /// <summary>A new launch of the game: nothing of an earlier run but what PlayerPrefs saved.</summary>
    public static void Launch()
    {
        Engine.Reset();
        // With the instance cleared, the next use builds a new GameManager from PlayerPrefs, as a
        // fresh launch would.
        GameManager.Instance = null;
        SoundManager.currentMusicClip = default(SOUND_CLIP);
        AddScenes();
        // Title is built at once, but its scripts' Start runs only in the first frame that a wait,
        // key or GUI click drives.
        Engine.Load("Title");
    }

    /// <summary>click NAME, key KEY, wait SECONDS, hit TAG or show.</summary>
    public static void Run(string line)
    {
        // Splitting into at most two parts keeps a name with spaces whole: "click Play Again"
        // gives arg "Play Again".
        string[] words = line.Trim().Split(new[] { ' ' }, 2);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "click":
                if (!Engine.Click(arg)) Console.WriteLine("no active button " + arg);
                break;
            case "key":
                Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), arg));
                break;
            case "wait":
                // Seconds become whole frames, so "wait 1" runs 10 frames of 0.1 s, and the loop
                // stops early once a frame quits.
                int frames = (int)Math.Round(double.Parse(arg, CultureInfo.InvariantCulture) / Engine.frameLength);
                for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame();
                break;
            case "hit":
                Hit(arg);
                break;
            case "show":
                Show();
                break;
            case "":
                break;
            default:
                Console.WriteLine("commands: click NAME, key Escape, wait SECONDS, hit Coin|Obstacle|Ramp, show, quit");
                break;
        }
    }

    /// <summary>The jet ski touches a thing with that tag, as the physics engine reports it.</summary>
    static void Hit(string tag)
    {
        if (!JetSkiHandler.Instance)
        {
            Console.WriteLine("no jet ski to hit " + tag);
            return;
        }
        // The tagged object with a Collider takes the place of the touched thing, and it is
        // destroyed right after the message.
        GameObject thing = new GameObject(tag) { tag = tag };
        JetSkiHandler.Instance.gameObject.SendMessage("OnTriggerEnter", thing.AddComponent<Collider>());
        UnityEngine.Object.Destroy(thing);
    }

    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevelName);
        foreach (GameObject g in Engine.objects)
        {
            // Only root objects start a tree, and each child prints under its parent one indent
            // deeper.
            if (ReferenceEquals(g.transform.parent, null)) Show(g, "  ");
        }
        foreach (GameObject g in Engine.objects)
        {
            AudioSource audio = g.GetComponent<AudioSource>();
            if (audio && audio.isPlaying) Console.WriteLine("playing " + audio.clip.name + " on " + g.name);
        }
        if (Engine.guiDrawn.Count > 0) Console.WriteLine("GUI: " + string.Join(" | ", Engine.guiDrawn));
    }

    static void Show(GameObject g, string indent)
    {
        // An inactive object is left out together with all its children.
        if (!g.activeSelf) return;
        string line = indent + g.name;
        Text text = g.GetComponent<Text>();
        if (text != null) line += " \"" + text.text + "\"";
        Vector3 p = g.transform.position, s = g.transform.localScale;
        // Position, scale and alpha are printed only where they differ from their defaults of
        // zero, one and full.
        if (p.x != 0 || p.y != 0) line += " at " + p;
        if (s.x != 1 || s.y != 1) line += " scale " + s;
        Graphic graphic = g.GetComponent<Graphic>();
        if (graphic != null && graphic.color.a < 1) line += " alpha " + graphic.color.a;
        Console.WriteLine(line);
        foreach (Transform child in g.transform.children) Show(child.gameObject, indent + "  ");
    }
}
