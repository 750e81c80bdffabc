// The start: a short console host that plays the Unity engine's part for the scripts in src/.
// It builds the objects of level 0 (title) and level 1 (table) that the scripts look up, runs
// frames of 1/60 s and delivers the commands typed on standard input (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The ball template that Table builds and keeps out of GameObject.all. Find("ball") copies it, and
/// the payout and launcher scripts are handed it as their ball. It stays set after a later Start,
/// since nothing clears it.
/// </summary>
public static class Host
{
    static GameObject ball;
    /// <summary>
    /// Objects that have already had Start. Add returns false for an object already in the set, so
    /// Begin never sends Start twice. Load clears the set along with the scene.
    /// </summary>
    static readonly HashSet<GameObject> started = new HashSet<GameObject>();
    /// <summary>
    /// Frames run since the last Start. Frame derives Time.time from this count, so 30 frames make
    /// 0.5 s.
    /// </summary>
    static int frames;

    public static void Main()
    {
        Start();
        string line;
        // Reads commands until Application.Quit has been asked for or standard input ends, when
        // ReadLine gives null.
        while (!Application.quitAsked && (line = Console.ReadLine()) != null)
            Command(line);
    }

    /// <summary>Starts the game afresh at the title.</summary>
    public static void Start()
    {
        frames = 0;
        Time.time = Time.realtimeSinceStartup = Time.deltaTime = 0f;
        Input.touches = new Touch[0];
        Application.quitAsked = false;
        // Load builds the title scene and sends Start to it; Show then prints the first texts
        // without any click.
        Load(0);
        Show();
    }

    /// <summary>Runs one command line as a user types it.</summary>
    public static void Command(string line)
    {
        // Splitting with RemoveEmptyEntries makes extra spaces harmless and turns a blank line
        // into a no-op.
        var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0)
            return;
        // A missing argument (IndexOutOfRangeException), a bad number (FormatException) or an
        // unknown object (ArgumentException) is printed as its message, and Show still runs. An
        // unknown command returns before Show.
        try
        {
            switch (word[0])
            {
                case "touch":
                    // A touch spans whole frames: one Began frame, Stationary frames for the rest
                    // of the time, then one Ended frame. For "touch 0.2", Wait gets 0.2 − 1/60 s,
                    // which rounds to 11 frames, so 13 frames run in all.
                    Input.touches = new[] { new Touch { phase = TouchPhase.Began } };
                    Frame();
                    // Touch is a struct, so the phase is changed in the array element itself,
                    // where later frames read it.
                    Input.touches[0].phase = TouchPhase.Stationary;
                    Wait(Number(word[1]) - 1f / 60f);
                    Input.touches[0].phase = TouchPhase.Ended;
                    Frame();
                    Input.touches = new Touch[0];
                    break;
                case "wait":
                    Wait(Number(word[1]));
                    break;
                case "click":
                    // The click is only stored here. The OnGUI pass in Show at the end of this
                    // command answers it, through GUI.Button's rectangle test.
                    GUI.click = new Vector2(Number(word[1]), Number(word[2]));
                    break;
                case "enter":
                    // Find("ball") makes a new clone for each enter, so every such command leaves
                    // one more ball in the scene. That clone's Collider is the argument of
                    // OnTriggerEnter.
                    Find(word[1]).SendMessage("OnTriggerEnter", Find("ball").GetComponent<Collider>());
                    break;
                case "hit":
                    // Each side gets OnCollisionEnter, then OnCollisionStay, naming the other side
                    // as Collision.gameObject. A "ball" argument makes a fresh clone first.
                    GameObject a = Find(word[1]), b = Find(word[2]);
                    foreach (var message in new[] { "OnCollisionEnter", "OnCollisionStay" })
                    {
                        a.SendMessage(message, new Collision { gameObject = b });
                        b.SendMessage(message, new Collision { gameObject = a });
                    }
                    break;
                case "send":
                    Find(word[1]).SendMessage(word[2]);
                    break;
                default:
                    Console.WriteLine("unknown command: " + word[0]);
                    return;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine(e.Message);
        }
        Show();
    }

    /// <summary>
    /// InvariantCulture makes "0.2" parse the same whatever the machine's locale.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>A live object by name or path; "ball" makes a new copy of the ball.</summary>
    static GameObject Find(string name) =>
        (name == "ball" ? (GameObject)GameObject.Instantiate(ball, ball.transform.position, ball.transform.rotation)
            : GameObject.Find(name)) ?? throw new ArgumentException("no object: " + name);

    /// <summary>
    /// Rounds to whole 1/60 s frames: 1.1 s gives 66 frames, 0.02 s gives round(1.2) = 1 frame, and
    /// anything under 1/120 s gives none.
    /// </summary>
    static void Wait(float seconds)
    {
        for (int n = (int)Math.Round(seconds * 60f); n > 0; n--)
            Frame();
    }

    static void Frame()
    {
        // Begin goes first so that an object made by the last command or frame gets Start before
        // its first Update.
        Begin();
        Time.deltaTime = 1f / 60f;
        // Time.time comes from the frame count rather than from summing deltaTime, so it does not
        // drift: the 66th frame is exactly 1.1 s.
        Time.time = Time.realtimeSinceStartup = ++frames / 60f;
        // Every object gets Update before any object gets LateUpdate. The ToArray copy lets
        // scripts create or destroy objects while the loop runs.
        foreach (var message in new[] { "Update", "LateUpdate" })
            foreach (var g in GameObject.all.ToArray())
                g.SendMessage(message);
        // Invokes run after the frame's updates, against the Time.time just set.
        MonoBehaviour.RunDue();
    }

    /// <summary>Sends Start to each object that has not had it, as the engine does.</summary>
    static void Begin()
    {
        foreach (var g in GameObject.all.ToArray())
            if (started.Add(g))
                g.SendMessage("Start");
    }

    /// <summary>One OnGUI pass, with this command's click; then the texts, and what was asked.</summary>
    static void Show()
    {
        foreach (var g in GameObject.all.ToArray())
            g.SendMessage("OnGUI");
        // Clearing the click makes it answer one OnGUI pass only, so the pass after a reload sees
        // no click.
        GUI.click = null;
        foreach (var g in GameObject.all)
        {
            // GUIText wins over UILabel when an object has both; an object with no text or empty
            // text prints nothing.
            var text = g.GetComponent<GUIText>()?.text ?? g.GetComponent<UILabel>()?.text;
            if (!string.IsNullOrEmpty(text))
                Console.WriteLine(g.name + ": " + text);
        }
        // After a quit request nothing is loaded, even if a level was also asked for.
        if (Application.quitAsked)
            Console.WriteLine("quit");
        else if (Application.levelAsked is int level)
        {
            // The request is cleared before loading, so the nested Show reloads again only if the
            // new level asks again.
            Application.levelAsked = null;
            Load(level);
            Show();
        }
    }

    static void Load(int level)
    {
        // The old scene and its Start records go. Invokes still queued for old objects are
        // skipped, because RunDue checks GameObject.all.
        GameObject.all.Clear();
        started.Clear();
        Console.WriteLine("level " + level);
        if (level == 0)
        {
            new GameObject("load", typeof(GUIText));
            new GameObject("load", typeof(UILabel)).transform.parent = new GameObject("UI Root").transform;
            new GameObject("title", typeof(titlegui), typeof(titlimanegesc));
        }
        else
            Table();
        // Start is sent at once, so the new objects are set up before Show's OnGUI pass and before
        // the first frame.
        Begin();
    }

    static void Table()
    {
        // Instantiate copies these components one by one, so every clone of the ball carries the
        // same scripts and field values.
        ball = new GameObject("ball", typeof(Rigidbody), typeof(Collider), typeof(AudioSource), typeof(ballroll), typeof(hitsc));
        GameObject.all.Remove(ball); // a prefab, not in the scene
        new GameObject("tokuten", typeof(tokutensc));
        var payout = new GameObject("payout", typeof(AudioSource)).AddComponent<payoutsc>();
        payout.ball = ball;
        payout.velo = 50f;
        payout.waitingTime = 1f;
        new GameObject("paylamp", typeof(Renderer));
        // The eight gates are children of tablebase named pp and pp2 to pp8, each with panel and
        // hole children. GameObject.Find reaches them by paths such as "tablebase/pp/hole".
        var table = new GameObject("tablebase").transform;
        for (int i = 1; i <= 8; i++)
        {
            var gate = new GameObject(i == 1 ? "pp" : "pp" + i, typeof(AudioSource));
            gate.transform.parent = table;
            var panel = gate.AddComponent<panelmod1sc>();
            panel.o = new AudioClip { name = "o" };
            panel.c = new AudioClip { name = "c" };
            new GameObject("panel").transform.parent = gate.transform;
            new GameObject("hole", typeof(panelsw)).transform.parent = gate.transform;
        }
        new GameObject("turnplsc", typeof(turnplsc));
        new GameObject("turnplsc15", typeof(turnplsc15));
        new GameObject("test", typeof(test));
        new GameObject("pocket5").AddComponent<sendtok>().point = 5;
        new GameObject("pocket15").AddComponent<sendtok>().point = 15;
        new GameObject("launcher", typeof(AudioSource)).AddComponent<ballshoot>().ball = ball;
        new GameObject("return", typeof(ballreturn));
        new GameObject("out", typeof(balldestory));
        // Each of these objects is named after its tag.
        foreach (var tag in new[] { "glass", "loder", "kugi" })
            new GameObject(tag).tag = tag;
        var cam = new GameObject("Main Camera", typeof(Camera), typeof(camsc), typeof(addsc));
        // The tag is what lets Camera.main find this camera.
        cam.tag = "MainCamera";
        cam.transform.localPosition = new Vector3(0f, 20f, -20f);
        new GameObject("fps", typeof(GUIText), typeof(debug));
        var viewport = new GameObject("viewport", typeof(Camera)).AddComponent<UIViewport>();
        viewport.topLeft = new GameObject("topleft").transform;
        // WorldToScreenPoint returns its input in these stubs. On the 720 by 1280 screen the
        // markers therefore sit at 0.25 and 0.75 of the width and at 0.75 and 0.25 of the height,
        // and the viewport test expects Rect(0.25, 0.25, 0.5, 0.5).
        viewport.topLeft.position = new Vector3(180f, 960f, 0f);
        viewport.bottomRight = new GameObject("bottomright").transform;
        viewport.bottomRight.position = new Vector3(540f, 320f, 0f);
        new GameObject("probe", typeof(vellotest));
    }
}
