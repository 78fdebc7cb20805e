/*
 * Plays the game through the Host test object the way a player would, by sending it command
 * strings such as "touch", "tilt", "hit", "type", "enter" and "frames", then checking engine state
 * or the text that Show returns. Each test builds a new Host, so it can start at the splash, the
 * menu or a numbered river. The tests share PlayerPrefs, Application and GoogleIAB.paidProducts,
 * so they run one at a time. Any test that changes GoogleIAB.paidProducts puts it back before it
 * ends.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// What the game does, played through the example host as a player plays them.
public class GameTests
{
    /// <summary>
    /// Writes each pref pair after the host is created and before StartScene loads. It then
    /// advances one frame before any menu command is sent.
    /// </summary>
    private static Host Menu(params (string key, int value)[] prefs)
    {
        Host host = new Host(null);
        foreach (var p in prefs)
            PlayerPrefs.SetInt(p.key, p.value);
        // Fixes the name so river greetings read "Hi, Ann".
        PlayerPrefs.SetString("playerName", "Ann");
        host.Load("StartScene");
        host.Frames(1);
        return host;
    }

    /// <summary>
    /// The river number is zero-padded to two digits: 1 loads "Scene01" and 10 loads "Scene10". It
    /// then runs ten frames before returning.
    /// </summary>
    private static Host River(int river, string playerName = "Ann")
    {
        Host host = new Host(null);
        PlayerPrefs.SetString("playerName", playerName);
        host.Load("Scene" + river.ToString("00"));
        host.Frames(10);
        return host;
    }

    /// <summary>
    /// Commands run strictly in order, and the returned text is a single snapshot taken after the
    /// last one.
    /// </summary>
    private static string Play(Host host, params string[] lines)
    {
        foreach (string line in lines)
            host.Run(line);
        return host.Show();
    }

    // Splash, river and kayak

    [Fact]
    public void SplashFadesEachImageThenLoadsTheMenu()
    {
        // With both images, frame 50 is mid-fade of the first image (alpha near 0.5) and frame 220
        // shows the second. At frame 370 the splash is still loaded, and the menu loads by frame
        // 430.
        Host host = new Host(null);
        GUITexture image = host.Find<GUITexture>();
        host.Frames(50);
        Assert.Equal("splash1", image.texture.name);
        Assert.InRange(image.color.a, 0.45f, 0.55f);
        host.Frames(170);
        Assert.Equal("splash2", image.texture.name);
        host.Frames(150);
        Assert.Equal("Splash", Application.loadedLevelName);
        host.Frames(60);
        Assert.Equal("StartScene", Application.loadedLevelName);

        host = new Host(null);
        // Without a second image the sequence ends early, so the menu loads by frame 220.
        host.Find<DualSplashScreen>().texture2 = null;
        host.Frames(220);
        Assert.Equal("StartScene", Application.loadedLevelName);
    }

    [Fact]
    public void TiltSteersLeansAndAnimatesTheKayakOnlyOnceStarted()
    {
        Host host = River(1);
        AccelerometerMover mover = host.Find<AccelerometerMover>();
        StartController run = host.Find<StartController>();
        Transform kayak = mover.transform;
        Material look = mover.renderer.material;

        // Before PlayBtn, tilt leaves the kayak at its start position and the texture on offset
        // (0.1, 0.75).
        host.Run("tilt 0.3 0.5");
        host.Frames(5);
        Assert.Equal(new Vector3(0, 38.8f, -989.5f), kayak.position);
        Assert.Equal(new Vector2(0.1f, 0.75f), look.mainTextureOffset);

        Play(host, "touch PlayBtn", "frames 10");
        Assert.True(kayak.position.x > 0 && kayak.position.z > -989.5f);
        // A sideways tilt of 0.3 leans the kayak to a rotation y of 0.2 and picks texture row
        // 0.25.
        Assert.Equal(0.2f, kayak.localRotation.y, 3);
        Assert.Equal(0.25f, look.mainTextureOffset.y);
        Assert.Equal(0.02f, run.speed);

        // Reversing to -0.3 picks row 0.5 and eases the lean to 0.18 in one frame.
        Play(host, "tilt -0.3 0", "frames 1");
        Assert.Equal(0.5f, look.mainTextureOffset.y);
        Assert.Equal(0.18f, kayak.localRotation.y, 3);
        Play(host, "tilt 0.15 0", "frames 1");
        // A tilt of 0.15 leaves the lean at 0.18. Three frames at 0.1 settle it at 0.15 and select
        // row 0.75.
        Assert.Equal(0.18f, kayak.localRotation.y, 3);
        Play(host, "tilt 0.1 0", "frames 3");
        Assert.Equal(0.15f, kayak.localRotation.y, 3);
        Assert.Equal(0.75f, look.mainTextureOffset.y);
        // The animation frame is a column from 0 to 0.9. At 12 frames per second, Time.time 1.25
        // gives 15, then 5, then 0.5. Tilting forward 0.5 doubles the rate to 24, and tilting back
        // 0.5 halves it to 6.
        Assert.Equal((int)(Time.time * 12) % 10 * 0.1f, look.mainTextureOffset.x, 4);
        Play(host, "tilt 0 0.5", "frames 1");
        Assert.Equal((int)(Time.time * 24) % 10 * 0.1f, look.mainTextureOffset.x, 4);
        Play(host, "tilt 0 -0.5", "frames 1");
        Assert.Equal((int)(Time.time * 6) % 10 * 0.1f, look.mainTextureOffset.x, 4);

        // Speed depends on where the kayak is along z: 0.02 at the start, 0.035 at z -800 and 0.01
        // at z -1100.
        kayak.position = new Vector3(0, 0, -800);
        host.Frames(1);
        Assert.Equal(0.035f, run.speed);
        kayak.position = new Vector3(0, 0, -1100);
        host.Frames(1);
        Assert.Equal(0.01f, run.speed);
    }

    [Fact]
    public void TheKayakWearsTheSavedColour()
    {
        // The saved kayak value picks the texture: 1 is blue, 2 is red and 0 is zebra.
        foreach (var (saved, texture) in new[] { (1, "blueKayak"), (2, "redKayak"), (0, "zebraKayak") })
        {
            Host host = new Host(null);
            PlayerPrefs.SetInt("kayak", saved);
            host.Load("Scene01");
            host.Frames(1);
            Assert.Equal(texture, host.Find<AnimatedCharTextureUV>().renderer.material.mainTexture.name);
        }
    }

    [Fact]
    public void TheWaterRunsThroughItsTiles()
    {
        Host host = new Host(null);
        host.Load("Scene01");
        // After 90 frames the water has scrolled to offset 0.25, and each tile is 1/24 of the
        // texture wide.
        host.Frames(90);
        Material water = host.Find<AnimatedTextureUV>().renderer.material;
        Assert.Equal(0.25f, water.mainTextureOffset.x, 4);
        Assert.Equal(1 / 24f, water.mainTextureScale.x, 4);
    }

    // Menu

    [Fact]
    public void StartGameLoadsTheNextUnfinishedRiver()
    {
        Host host = Menu();
        Play(host, "touch startBtn", "frames 1");
        Assert.Equal("Scene01", Application.loadedLevelName);

        // The next river is Level plus one: no pref gives Scene01 and Level 9 gives Scene10.
        host = Menu(("Level", 9));
        Play(host, "touch startBtn", "frames 1");
        Assert.Equal("Scene10", Application.loadedLevelName);
    }

    [Fact]
    public void LoadRiverShowsLocksKeysAndStarsAndLoadsOnlyUnlockedRivers()
    {
        // Star thresholds on the saved value: 800 gives three stars, 450 gives two and 449 gives
        // one. With Level 3, river 4 shows an open key and river 5 a locked one.
        Host host = Menu(("Level", 3), ("showTime1", 800), ("showTime2", 450), ("showTime3", 449));
        string shown = Play(host, "touch loadBtn");
        Assert.Contains("button river01Btn threeStarBtn.png", shown);
        Assert.Contains("button river02Btn twoStarBtn.png", shown);
        Assert.Contains("button river03Btn oneStarBtn.png", shown);
        Assert.Contains("button river04Btn keyBtn.png", shown);
        Assert.Contains("button river05Btn keyLockedBtn.png", shown);

        // Touching a locked river leaves the menu loaded, while touching the unlocked one loads
        // it.
        Play(host, "touch river05Btn", "frames 1");
        Assert.Equal("StartScene", Application.loadedLevelName);
        Play(host, "touch river04Btn", "frames 1");
        Assert.Equal("Scene04", Application.loadedLevelName);
    }

    [Fact]
    public void HighScoresListTheNameAndTheSavedRivers()
    {
        // Rivers without a saved showTime are left out, so River 2 is skipped. Entries are joined
        // with " / ".
        Host host = Menu(("Level", 3), ("showTime1", 900), ("showTime3", 120));
        string shown = Play(host, "touch loadBtn", "touch hScoreBtn");
        Assert.Contains("text \"Ann / River 1: 900 / River 3: 120\"", shown);
        Assert.DoesNotContain("River 2", shown);
    }

    [Fact]
    public void BackReturnsFromEachMenuScreen()
    {
        Host host = Menu(("Level", 1), ("showTime1", 900));
        string main = host.Show();
        // Back must restore exactly the main menu text from every screen.
        foreach (string screen in new[] { "loadBtn", "settingsBtn" })
        {
            Assert.Contains("button backBtn", Play(host, "touch " + screen));
            Assert.Equal(main, Play(host, "touch backBtn"));
        }
        Assert.Contains("River 1: 900", Play(host, "touch loadBtn", "touch hScoreBtn"));
        Assert.Equal(main, Play(host, "touch backBtn"));
        // Leaving the high-score screen clears its text.
        Assert.Equal("", host.Find<GUI_MainMenu>().scoreTxt.text);
    }

    [Fact]
    public void SettingsSaveAndMarkTheKayakAndOpenTheCredit()
    {
        Host host = Menu(("kayak", 2));
        string shown = Play(host, "touch settingsBtn");
        Assert.Contains("sprite redKayakSelected.png", shown);
        Assert.DoesNotContain("sprite blueKayakSelected.png", shown);

        // Choosing a kayak saves its number and moves the "selected" sprite from the old kayak to
        // the new one.
        shown = Play(host, "touch BlueKayak");
        Assert.Equal(1, PlayerPrefs.GetInt("kayak"));
        Assert.Contains("sprite blueKayakSelected.png", shown);
        Assert.DoesNotContain("sprite redKayakSelected.png", shown);

        Play(host, "touch musicCreditBtn");
        Assert.StartsWith("http", Application.openedURL);
    }

    [Fact]
    public void RemoveAdsStaysLockedUnlessTheStoreReportsItPaid()
    {
        Host host = Menu();
        GUI_MainMenu menu = host.Find<GUI_MainMenu>();
        // With nothing marked paid, the purchase fails, shows the message and keeps the store
        // button.
        Play(host, "touch storeBtn", "frames 3");
        Assert.Equal("Could not complete the purchase", menu.MessageTxt.text);
        Assert.True(menu.isLocked);
        Assert.Contains("button storeBtn", host.Show());

        // Marking the first product as paid makes the next menu unlock and save the flag string.
        // The finally block clears the static list so later tests see nothing paid.
        GoogleIAB.paidProducts.Add(menu.skuWwClassic[0]);
        try
        {
            host = Menu();
            menu = host.Find<GUI_MainMenu>();
            Play(host, "touch storeBtn", "frames 3");
            Assert.False(menu.isLocked);
            Assert.Equal("androidIsUnlocked", PlayerPrefs.GetString("androidUnlocked"));
            Assert.DoesNotContain("button storeBtn", host.Show());
        }
        finally
        {
            GoogleIAB.paidProducts.Clear();
        }
    }

    [Fact]
    public void QuitAsksTheEngineToQuit()
    {
        Host host = Menu();
        Play(host, "touch quitBtn");
        Assert.True(Application.quitAsked);
    }

    // A river's run

    [Fact]
    public void TheTypedNameIsSavedAndGreetedAndAnEmptyOneAsksAgain()
    {
        // An empty name leaves the name box up and withholds PlayBtn. A typed name is saved,
        // greeted with the river number, and replaces the box with PlayBtn.
        Host host = River(2, "");
        Assert.Contains("button NameBoxBtn", host.Show());

        string shown = Play(host, "touch NameBoxBtn", "type", "enter", "frames 2");
        Assert.Contains("button NameBoxBtn", shown);
        Assert.DoesNotContain("button PlayBtn", shown);

        shown = Play(host, "touch NameBoxBtn", "type Bea", "enter", "frames 2");
        Assert.Equal("Bea", PlayerPrefs.GetString("playerName"));
        Assert.Contains("text \"Hi, Bea /  / Your on River: 2", shown);
        Assert.Contains("button PlayBtn", shown);
        Assert.DoesNotContain("button NameBoxBtn", shown);
    }

    [Fact]
    public void PlayStartsTheClockAndBalloonsScoreTwentyEach()
    {
        Host host = River(1);
        // Each balloon scores 20, so two give 40, and a hit balloon is removed from the scene.
        // After 90 frames the clock reads 3.
        string shown = Play(host, "touch PlayBtn", "hit Balloon", "hit Balloon", "frames 90");
        Assert.Contains("text \"Time: 3\"", shown);
        Assert.Contains("text \"Points: 40\"", shown);
        Assert.Null(GameObject.Find("Balloon"));
    }

    [Fact]
    public void ACrashRestartsFromTheStartOrFromThePassedMidpoint()
    {
        Host host = River(1);
        StartController run = host.Find<StartController>();
        Transform kayak = run.transform;
        // A crash after 40 frames stops the clock at 1, shows Restart and sets texture row 0.
        string shown = Play(host, "touch PlayBtn", "tilt 0.3 0.5", "hit Balloon", "frames 40", "hit Obstacle", "frames 40");
        Assert.Contains("button RestartBtn", shown);
        Assert.Equal(1, run.showTime);
        Assert.Equal(0f, kayak.renderer.material.mainTextureOffset.y);

        // Restarting before the midpoint returns the kayak to the start and zeroes points and
        // time.
        Play(host, "touch RestartBtn", "frames 1", "touch PlayBtn");
        Assert.Equal(new Vector3(0, 38.8f, -989.5f), kayak.position);
        Assert.Equal((0, 0), (run.pointCount, run.showTime));

        // Restarting after the midpoint restores the position, points and time held when it was
        // hit: one balloon and 60 frames give (1, 2). The second balloon and the later 40 frames
        // are dropped.
        Play(host, "hit Balloon", "frames 60", "hit MidPoint");
        Vector3 midpoint = kayak.position;
        Play(host, "hit Balloon", "frames 40", "hit MidPoint", "hit Obstacle", "frames 1", "touch RestartBtn");
        Assert.Equal(midpoint, kayak.position);
        Play(host, "frames 1", "touch PlayBtn");
        Assert.Equal((1, 2), (run.pointCount, run.showTime));
    }

    [Fact]
    public void TheFinishShowsStarsSavesTheBestScoreAndPlayLoadsTheNextRiver()
    {
        Host host = River(10);
        StartController run = host.Find<StartController>();
        // Score falls 10 per second of time: 29 gives 800 and three stars, 30 gives 790, 64 gives
        // 450 and two stars, and 65 gives 440 and one star. Exactly one star sprite shows each
        // time.
        foreach (var (time, score, star) in new[] { (29, 800, "Three"), (30, 790, "Two"), (64, 450, "Two"), (65, 440, "One") })
        {
            Play(host, "touch PlayBtn");
            run.showTime = time;
            string shown = Play(host, "hit Finish", "frames 1");
            Assert.Contains("text \"Score: " + score + "\"", shown);
            Assert.Contains("sprite " + star + "Star.png", shown);
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(shown, "Star.png"));
            // The saved best stays 800 across the worse runs, and Level is set to the finished
            // river.
            Assert.Equal((10, 800), (PlayerPrefs.GetInt("Level"), PlayerPrefs.GetInt("showTime10")));
            // Restarting after the finish skips the greeting and leaves the run started.
            Assert.DoesNotContain("Hi, Ann", Play(host, "touch RestartBtn", "frames 1"));
            Assert.True(run.gameStarted);
        }
        // PlayBtn after a finish loads the next river: 10 goes to Scene11 and 8 to Scene09, while
        // finishing river 12 returns to the menu.
        Play(host, "touch PlayBtn", "hit Finish", "frames 1", "touch PlayBtn", "frames 1");
        Assert.Equal("Scene11", Application.loadedLevelName);

        foreach (var (river, next) in new[] { (8, "Scene09"), (12, "StartScene") })
        {
            host = River(river);
            Play(host, "touch PlayBtn", "hit Finish", "frames 1", "touch PlayBtn", "frames 1");
            Assert.Equal(next, Application.loadedLevelName);
        }
    }

    [Fact]
    public void ExitReturnsToTheMenu()
    {
        Host host = River(3);
        Play(host, "touch ExitBtn", "frames 1");
        Assert.Equal("StartScene", Application.loadedLevelName);
    }
}
