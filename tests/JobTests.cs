/*
 * Drives the game through Host as a user would. Each test goes through Run or Table, which
 * restarts the host with Console redirected into a fresh StringWriter, then feeds command lines
 * through Host.Command. The tests then check the printed lines or the scene left in
 * GameObject.all. More runs further commands in the same game and returns only the output they
 * added, so a test can check one step at a time. The host, the scene, Time, Input and Application
 * are all static, so these tests rely on xUnit running the tests of one class one after another.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One test for each thing the game does, each from a fresh host driven by typed command lines.
public class JobTests
{
    /// <summary>
    /// Holds all console output of the current game; More measures its length so it can return only
    /// the new text.
    /// </summary>
    static StringWriter log;

    static string Run(params string[] lines)
    {
        log = new StringWriter();
        // Sends the host's and the stubs' printing here, replacing the writer of any earlier test.
        Console.SetOut(log);
        Host.Start();
        return More(lines);
    }

    /// <summary>
    /// The title button at (300, 700) loads level 1, so the given lines run on the table.
    /// </summary>
    static string Table(params string[] lines) => Run(lines.Prepend("click 300 700").ToArray());

    static string More(params string[] lines)
    {
        var from = log.GetStringBuilder().Length;
        foreach (var line in lines)
            Host.Command(line);
        // Returns only what these lines wrote, counted from the writer's length before they ran.
        return log.ToString().Substring(from);
    }

    /// <summary>
    /// Counts only whole lines equal to line, so a longer line that merely contains it is not
    /// counted.
    /// </summary>
    static int Count(string output, string line) => output.Split('\n').Count(l => l == line);
    static GameObject Find(string name) => GameObject.Find(name);
    /// <summary>
    /// Only clones are counted, since the prefab is not in GameObject.all; each enter, or hit on
    /// "ball", adds one.
    /// </summary>
    static GameObject[] Balls => GameObject.all.Where(g => g.name == "ball(Clone)").ToArray();
    static int Queued => Find("payout").GetComponent<payoutsc>().payco;

    /// <summary>
    /// Gate states in the order pp, then pp2 to pp8, as Table names them.
    /// </summary>
    static bool[] Gates() => Enumerable.Range(1, 8)
        .Select(i => Find(i == 1 ? "tablebase/pp" : "tablebase/pp" + i).GetComponent<panelmod1sc>().openflag).ToArray();

    [Fact]
    public void TitleButtonsQuitLoadTheTableOrDoNothing()
    {
        // (600, 50) hits the quit button and (300, 850) answers nothing; each fresh Run clears
        // quitAsked again.
        Run("click 600 50");
        Assert.True(Application.quitAsked);
        Assert.DoesNotContain("level 1", Run("click 300 850"));
        Assert.False(Application.quitAsked);
        Assert.Contains("load: ロード中\nlevel 1", Run("click 300 700"));
        Assert.NotNull(Find("tokuten"));
    }

    [Fact]
    public void NguiTitleButtonsCallByName()
    {
        Run("send title appexit");
        Assert.True(Application.quitAsked);
        Assert.DoesNotContain("level 1", Run("send title apptuta"));
        Assert.False(Application.quitAsked);
        Assert.Contains("load: loading\nlevel 1", Run("send title appstart"));
    }

    [Fact]
    public void TouchLaunchesOneBallWithClampedForceOncePerSecondWhileBallsRemain()
    {
        // Waiting a second first lets the launch happen. "touch 0.2" holds the finger for 13
        // frames.
        var output = Table("wait 1", "touch 0.2");
        var shot = Assert.Single(Balls);
        Assert.InRange(shot.GetComponent<Rigidbody>().velocity.z, 43.2f, 48f);
        Assert.InRange(shot.transform.localScale.y, 0.99f, 1f);
        Assert.Equal(1, Count(output, "sound: launcher"));
        Assert.Equal(14, tokutensc.tokutennco);
        // A second touch right after the first launches nothing.
        More("touch 0.2");
        Assert.Single(Balls);
        More("wait 1", "touch 2");
        Assert.InRange(Balls[1].GetComponent<Rigidbody>().velocity.z, 72f, 80f);
        // With the count at zero, a touch after a full second still launches nothing.
        tokutensc.tokutennco = 0;
        More("wait 1", "touch 1");
        Assert.Equal(2, Balls.Length);
    }

    [Fact]
    public void CountStartsAt15AndPrizesAddToIt()
    {
        Assert.Contains("持ち球 \n15\n", Table());
        Assert.Contains("持ち球 \n30\n", More("send tokuten toku15"));
        Assert.Equal(3, Queued);
    }

    [Fact]
    public void PocketScoresFiveForPointFiveElseFifteen()
    {
        Table("enter pocket5");
        Assert.Equal(20, tokutensc.tokutennco);
        Assert.Equal(1, Queued);
        More("enter pocket15");
        Assert.Equal(35, tokutensc.tokutennco);
        Assert.Equal(4, Queued);
    }

    [Fact]
    public void GateOpensOnceAndClosesWhenABallEntersItsHole()
    {
        // Opening twice plays the open sound only once.
        var output = Table("send tablebase/pp open", "send tablebase/pp open");
        var panel = Find("tablebase/pp/panel").transform;
        Assert.Equal(new Vector3(0f, 0.8f, -0.28f), panel.localPosition);
        Assert.Equal(Quaternion.Euler(-45f, 0f, 0f), panel.localRotation);
        Assert.Equal(1, Count(output, "sound: pp o"));
        output = More("enter tablebase/pp/hole");
        Assert.Equal(30, tokutensc.tokutennco);
        Assert.Equal(new Vector3(0f, 0f, 0f), panel.localPosition);
        Assert.Equal(Quaternion.Euler(0f, 0f, 0f), panel.localRotation);
        Assert.Equal(1, Count(output, "sound: pp c"));
        // A ball entering the hole of a gate that is already closed neither moves the panel nor
        // plays the close sound.
        output = More("enter tablebase/pp/hole");
        Assert.Equal(new Vector3(0f, 0f, 0f), panel.localPosition);
        Assert.Equal(0, Count(output, "sound: pp c"));
    }

    [Fact]
    public void GateTriggersScoreAndOpenTheirGates()
    {
        Table("enter turnplsc15");
        Assert.Equal(20, tokutensc.tokutennco);
        Assert.Equal(new[] { false, false, false, false, true, true, true, true }, Gates());
        More("enter turnplsc");
        Assert.Equal(35, tokutensc.tokutennco);
        Assert.All(Gates(), Assert.True);
        // A second Table restarts the host and rebuilds the gates before test fires.
        Table("enter test");
        Assert.Equal(15, tokutensc.tokutennco);
        Assert.Equal(new[] { true, true, true, true, false, false, false, false }, Gates());
    }

    [Fact]
    public void PayoutReleasesFiveBallsPerQueuedPayoutPerInterval()
    {
        Table();
        Find("payout").GetComponent<payoutsc>().paycheck(2);
        // paycheck(2) is called on the script directly. 1.1 s is 66 frames.
        var output = More("wait 1.1");
        Assert.Equal(1, Count(output, "sound: payout"));
        Assert.Equal(new[] { new Vector3(0f, 0f, 0f), new Vector3(1f, 0f, 0f), new Vector3(-1f, 0f, 0f),
            new Vector3(-1f, 0f, -1f), new Vector3(-1f, 0f, 1f) }, Balls.Select(b => b.transform.position));
        Assert.All(Balls, b => Assert.InRange(b.GetComponent<Rigidbody>().velocity.z, 35f, 50f));
        var lamp = Find("paylamp").GetComponent<Renderer>().material;
        Assert.Equal((Color.yellow, 0.01f), (lamp.color, lamp.GetFloat("_Shininess")));
        More("wait 0.5");
        Assert.Equal((Color.gray, 1f), (lamp.color, lamp.GetFloat("_Shininess")));
        More("wait 1");
        // Another second brings five more balls, and three more seconds add none.
        Assert.Equal(10, Balls.Length);
        More("wait 3");
        Assert.Equal(10, Balls.Length);
    }

    [Fact]
    public void ReturnRefundsAndRemovesOutHoleRemoves()
    {
        Table("enter return");
        Assert.Equal(16, tokutensc.tokutennco);
        Assert.Empty(Balls);
        More("hit ball out");
        Assert.Empty(Balls);
    }

    [Fact]
    public void BallSoundsOnGlassOrLoderAndOnHitsWhileKugiExists()
    {
        Table();
        Assert.Equal(1, Count(More("hit ball paylamp"), "sound: ball(Clone)"));
        // Destroy takes kugi out of GameObject.all, and after that a hit on paylamp makes no
        // sound.
        GameObject.Destroy(Find("kugi"));
        Assert.Equal(0, Count(More("hit ball paylamp"), "sound: ball(Clone)"));
        Assert.Equal(1, Count(More("hit ball glass"), "sound: ball(Clone)"));
        // Staying on the loder for 1.5 s of physics steps: the sound plays through once, then again.
        var ball = Balls.Last();
        var from = log.GetStringBuilder().Length;
        // Each "wait 0.02" rounds to one frame (1.2 rounds to 1), so the 90 steps are 90 frames of
        // 1/60 s.
        for (int step = 0; step < 90; step++)
        {
            ball.SendMessage("OnCollisionStay", new Collision { gameObject = Find("loder") });
            More("wait 0.02");
        }
        Assert.Equal(1, Count(log.ToString().Substring(from), "sound: ball(Clone)"));
    }

    [Fact]
    public void CameraButtonStepsThroughFourPosesAndBack()
    {
        Table("click 600 200");
        var cam = Find("Main Camera").transform;
        Assert.Equal(new Vector3(-9f, 36f, -16f), cam.localPosition);
        Assert.Equal(Quaternion.Euler(74f, 0f, 0f), cam.localRotation);
        More("click 600 200", "click 600 200", "click 600 200");
        Assert.Equal(new Vector3(0f, 20f, -20f), cam.localPosition);
        Assert.Equal(Quaternion.Euler(0f, 0f, 0f), cam.localRotation);
        More("click 600 200");
        Assert.Equal(new Vector3(-9f, 36f, -16f), cam.localPosition);
    }

    [Fact]
    public void AdRegisteredAtStartQuitsWhenClosed()
    {
        // NendAdInterstitial.Instance is static, so the callback is cleared first to show that
        // this Table run registers it.
        NendAdInterstitial.Instance.Callback = null;
        Table();
        Assert.IsType<NendAdInterstitialCallbackImpl>(NendAdInterstitial.Instance.Callback);
        Assert.Contains("+++++ OnShowInterstitialAd", More("click 600 50"));
        Assert.True(Application.quitAsked);
    }

    [Fact]
    public void FpsTextUpdatesEveryHalfSecond()
    {
        // 0.4 s is 24 frames and 0.1 s is six more, so the text first appears at frame 30, 0.5 s
        // in.
        Table("wait 0.4");
        var text = Find("fps").GetComponent<GUIText>();
        Assert.Null(text.text);
        More("wait 0.1");
        Assert.Equal("FPS60\ntp.x=0\ntp.y=0", text.text);
    }

    [Fact]
    public void ViewportSpansTheMarkers()
    {
        // One frame runs, so the scripts have had Update.
        Table("wait 0.02");
        var cam = Find("viewport").GetComponent<Camera>();
        Assert.Equal(new Rect(0.25f, 0.25f, 0.5f, 0.5f), cam.rect);
        Assert.Equal(0.5f, cam.orthographicSize);
    }

    [Fact]
    public void ProbeLogsTheVelocityOfWhatEnters()
    {
        // "(0.0, 0.0, 0.0)" is the stub Vector3's F1 text for a zero vector. The clone made by
        // enter copies the prefab's Rigidbody, whose velocity was never set.
        Assert.Equal(1, Count(Table("enter probe"), "(0.0, 0.0, 0.0)"));
    }
}
