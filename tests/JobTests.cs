/*
 * Drives the game only through Example.Command and Engine.Frame, then checks what the scripts
 * leave in Globals, in the scene, in the prefs file and on the console. The constructor gives each
 * test its own prefs file and console capture and loads Menu. Time moves only through "wait" or
 * Until, at 60 frames a second. Because Globals and the scene are static and shared, tests must
 * run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The scripts share static state (Globals, the engine's scene).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game as the example does and drives it with its typed commands.</summary>
public class JobTests
{
    /// <summary>
    /// Console output is captured here so that the ad stub's printed lines can be counted.
    /// </summary>
    readonly StringWriter console = new StringWriter();

    public JobTests()
    {
        // A fresh file per test makes the saved BestScore start at 0, since GetInt gives 0 for a
        // missing key, and keeps tests from seeing each other's scores.
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs"));
        Console.SetOut(console);
        Example.Register();
        // This removes every object the previous test left that is not kept. Globals is not reset
        // here, so tests that need a clean round click Play first.
        Application.LoadLevel("Menu");
    }

    void Run(string line) => Example.Command(line, console);

    /// <summary>
    /// This searches live objects whether active or not, so it reaches hidden bars and score texts
    /// that Find skips. It fails if the name is missing or repeated.
    /// </summary>
    static GameObject Named(string name) => GameObject.Live().Single(g => g.name == name);

    static string Text(string name) => Named(name).GetComponent<tk2dTextMesh>().committed;

    static float Z(string name) => Named(name).transform.position.z;

    /// <summary>Runs frames until done, failing after the given seconds; returns the frames run.</summary>
    static int Until(Func<bool> done, float seconds)
    {
        // done is checked before each frame, so an already true condition returns 0. The cap is
        // seconds × 60 frames, for example 120 frames for 2 s. The returned count divided by 60
        // gives the seconds taken.
        int frames = 0;
        for (; !done(); frames++)
        {
            Assert.True(frames < seconds * 60, "not reached in " + seconds + " s");
            Engine.Frame(1 / 60f);
        }
        return frames;
    }

    [Theory]
    [InlineData("Menu", "Play", "NewDom")]
    [InlineData("Game", "Back", "Play")]
    [InlineData("Game", "Restart", "NewDom")]
    public void ButtonResetsTheRoundAndLoadsItsScene(string from, string button, string loaded)
    {
        // To start from Game, Play is clicked first. The 0.5 s wait (30 frames) then lets Start
        // run in the new scene.
        if (from == "Game")
            Run("click Play");
        Run("wait 0.5");
        var before = GameObject.Find(loaded);
        // Every public static Globals field except bestscore and pounds is set to 1 (ints) or 5f
        // (floats). The button must turn the ints back to 0 and every power speed to 30.
        var fields = typeof(Globals).GetFields(BindingFlags.Public | BindingFlags.Static)
            .Where(f => f.Name != "bestscore" && f.Name != "pounds").ToArray();
        foreach (var f in fields)
            f.SetValue(null, f.FieldType == typeof(int) ? 1 : (object)5f);
        Run("click " + button);
        foreach (var f in fields)
            Assert.Equal(f.FieldType == typeof(int) ? 0 : (object)30f, f.GetValue(null));
        Assert.NotNull(GameObject.Find(loaded));
        // A different object under the same name shows that the scene was rebuilt, not kept.
        Assert.NotSame(before, GameObject.Find(loaded));
    }

    [Theory]
    [InlineData(1, false)]
    [InlineData(2, false)]
    [InlineData(3, true)]
    [InlineData(4, true)]
    [InlineData(5, false)]
    [InlineData(6, true)]
    public void PressAndReleaseAGirl(int n, bool left)
    {
        Run("click Play");
        var clicked = typeof(Globals).GetField("girl" + n + "clicked");
        // The flags are preset the wrong way round for this girl's path, so the asserts show that
        // the hold flips them.
        Globals.firstclickL = left ? 0 : 1;
        Globals.firstclickR = left ? 1 : 0;
        Run("down Girl" + n);
        Assert.Equal(1, clicked.GetValue(null));
        Assert.Equal(left ? 1 : 0, Globals.firstclickL);
        Assert.Equal(left ? 0 : 1, Globals.firstclickR);
        Run("up Girl" + n);
        Assert.Equal(0, clicked.GetValue(null));
        Assert.Equal(1, Globals.safezone);
    }

    [Fact]
    public void PressIsIgnoredWhileSafezoneIsSet()
    {
        Run("click Play");
        Run("down Girl3");
        Run("wait 1");
        Run("up Girl3");
        // After a 1 s hold the walker is away from home when Girl3 is released. safezone is still
        // 1, so the press on Girl2 must change nothing.
        Run("down Girl2");
        Assert.Equal(0, Globals.girl2clicked);
        Assert.Equal(0, Globals.firstclickR);
    }

    [Theory]
    [InlineData(3, true, 2)]
    [InlineData(6, true, 4)]
    [InlineData(4, true, 7)]
    [InlineData(2, false, 2)]
    [InlineData(1, false, 5)]
    [InlineData(5, false, 7)]
    public void WalkerWalksToTheHeldGirlAndBack(int n, bool left, int stop)
    {
        Run("click Play");
        var dom = Named("NewDom").GetComponent<tk2dSpriteAnimator>();
        Run("down Girl" + n);
        Run("wait 2");
        Assert.Equal(left ? stop : 0, Globals.leftwaypoint);
        Assert.Equal(left ? 0 : stop, Globals.rightwaypoint);
        Assert.Equal("FaceOn", dom.playing);
        // -2 is expected only past a stop on that girl's path: Girl6 from left stop 3, Girl4 from
        // left stop 5, Girl1 from right stop 4. For example, holding Girl4 (left, stop 7) expects
        // -2 for Girl4 and Girl6, and 0 for Girl1.
        Assert.Equal(left && stop >= 5 ? -2 : 0, Z("Girl4"));
        Assert.Equal(left && stop >= 3 ? -2 : 0, Z("Girl6"));
        Assert.Equal(!left && stop >= 4 ? -2 : 0, Z("Girl1"));
        Run("up Girl" + n);
        // Three frames are enough for the walk back to have begun.
        Run("wait 0.05");
        Assert.Equal("WalkOn", dom.playing);
        Run("wait 2.2");
        // Both indices are non-negative, so a sum of 0 means both are home.
        Assert.Equal(0, Globals.leftwaypoint + Globals.rightwaypoint);
        Assert.Equal("FaceAway", dom.playing);
        Assert.Equal(0, Globals.safezone);
        Assert.Equal(0, Z("Girl4") + Z("Girl6") + Z("Girl1"));
    }

    [Fact]
    public void HoldingAGirlAtHerStopFillsHerBarAndScores()
    {
        Run("click Play");
        Run("down Girl3");
        Run("wait 0.6");
        var bar = Named("PowerBar3");
        Assert.True(bar.activeSelf);
        float fill = bar.transform.localScale.x;
        Engine.Frame(1 / 60f);
        // Each frame the bar grows by power3speed hundredths: 30 gives 0.3, compared to 3 decimal
        // places.
        Assert.Equal(fill + 0.3f, bar.transform.localScale.x, 3);
        Until(() => Globals.score == 10, 2);
        // Scoring 10 resets the bar to 1 and lowers power3speed from 30 to 29.
        Assert.Equal(1, bar.transform.localScale.x);
        Assert.Equal(29, Globals.power3speed);
        Assert.NotNull(GameObject.Find("HeartSet3(Clone)"));
        Run("wait 0.5");
        fill = bar.transform.localScale.x;
        Run("up Girl3");
        Run("wait 0.1");
        Assert.False(bar.activeSelf);
        // Releasing hides the bar but leaves its fill as it was.
        Assert.Equal(fill, bar.transform.localScale.x);
    }

    [Fact]
    public void PowerBarWaitsForTheWalkerToReachHerStop()
    {
        Run("click Play");
        Run("down Girl4");
        Run("wait 1");
        var bar = Named("PowerBar4");
        // Girl4's stop is 7, the farthest. At 1 s her bar is still hidden at scale 1, and by 2.5 s
        // it is shown and growing.
        Assert.False(bar.activeSelf);
        Assert.Equal(1, bar.transform.localScale.x);
        Run("wait 1.5");
        Assert.True(bar.activeSelf);
        Assert.True(bar.transform.localScale.x > 1);
    }

    [Fact]
    public void HeartRisesAndVanishes()
    {
        Run("click Play");
        Run("down Girl3");
        Until(() => Globals.score == 10, 3);
        var heart = GameObject.Find("HeartSet3(Clone)");
        float y = heart.transform.position.y;
        Run("wait 1");
        Assert.Same(heart, GameObject.Find("HeartSet3(Clone)"));
        // The heart rises 1 unit per second and is gone by 1.25 s.
        Assert.Equal(y + 1, heart.transform.position.y, 3);
        Run("wait 0.25");
        Assert.Null(GameObject.Find("HeartSet3(Clone)"));
    }

    [Fact]
    public void BarWomanLooksAndTurnsBackWithoutCatchingTheWalkerAtHome()
    {
        Run("click Play");
        int frames = Until(() => GameObject.Find("BarWomanLook(Clone)") != null, 18);
        // The look is expected between 4 and 17.1 s after Play. With nobody held, the walker stays
        // home and the round goes on.
        Assert.InRange(frames / 60f, 4, 17.1f);
        Assert.Null(GameObject.Find("BarWoman"));
        Assert.NotNull(GameObject.Find("BeamBar(Clone)"));
        Assert.NotNull(GameObject.Find("Beam(Clone)"));
        Run("wait 3.3");
        Assert.Null(GameObject.Find("BarWomanLook(Clone)"));
        Assert.Null(GameObject.Find("BeamBar(Clone)"));
        Assert.Null(GameObject.Find("Beam(Clone)"));
        Assert.NotNull(GameObject.Find("BarWoman(Clone)"));
        Assert.Equal(0, Globals.gameover);
    }

    /// <summary>The row whose pair catches the walker: Girl2and3 at y 1, Girl1and6 at 3, Girl5and4 at 5.</summary>
    [Theory]
    [InlineData(3, 1)]
    [InlineData(2, 1)]
    [InlineData(6, 3)]
    [InlineData(4, 5)]
    [InlineData(1, 5)]
    public void FallingBeamCatchesTheWalkerPastThePairsDepth(int n, float row)
    {
        Run("click Play");
        Run("down Girl" + n);
        Until(() => GameObject.Find("Beam(Clone)") != null, 18);
        var beam = GameObject.Find("Beam(Clone)").transform;
        // The beam's starting height is recorded so that its fall can be checked.
        float y = beam.position.y;
        int frames = Until(() => Globals.gameover == 1, 3.2f);
        // The fall is exactly 3 units per second: 60 frames take y down by 3.
        Assert.Equal(y - 3f * frames / 60, beam.position.y, 3);
        // The catch has to happen within 0.6 of the pair's row height.
        Assert.InRange(beam.position.y, row - 0.6f, row + 0.6f);
        Assert.NotNull(GameObject.Find("GameOver(Clone)"));
    }

    [Fact]
    public void GameOverShowsTheScoresAndKeepsTheBest()
    {
        Run("click Play");
        Run("wait 0.1");
        // An empty prefs file shows as "Highest: 0".
        Assert.Equal("Highest: 0", Text("Highest"));
        Run("down Girl3");
        Until(() => Globals.gameover == 1, 20);
        Run("up Girl3");
        Run("wait 0.1");
        foreach (var gone in new[] { "NewDom", "BarWoman", "BarWoman(Clone)", "BarWomanLook(Clone)", "Beam(Clone)" })
            Assert.Null(GameObject.Find(gone));
        int score = Globals.score;
        Assert.True(score > 0);
        Assert.Equal("Score: " + score, Text("Score"));
        Assert.Equal("Final Score: " + score, Text("FinalScore"));
        Assert.Equal("Best Score: " + score, Text("BestScore"));
        Assert.True(Named("FinalScore").activeSelf && Named("BestScore").activeSelf);
        Assert.Contains("BestScore=" + score, File.ReadAllText(Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")));
        Run("click Restart");
        Run("wait 0.1");
        // After Restart, Highest shows the best score saved at game over.
        Assert.Equal("Highest: " + score, Text("Highest"));
    }

    [Theory]
    [InlineData(50, 50, 50)]
    [InlineData(40, 50, 0)]
    public void OnlyAScoreAtLeastTheBestIsSaved(int score, int best, int saved)
    {
        Run("click Play");
        Run("wait 0.1");
        Globals.score = score;
        Globals.bestscore = best;
        // Forcing game over with a chosen score shows that the score is saved only when it is at
        // least the best: 50 against 50 is written, while 40 against 50 leaves the key at 0. The
        // text shows the best score either way.
        Globals.gameover = 1;
        Run("wait 0.1");
        Assert.Equal(saved, PlayerPrefs.GetInt("BestScore"));
        Assert.Equal("Best Score: " + best, Text("BestScore"));
    }

    [Fact]
    public void AnAdShowsOncePerGameOver()
    {
        Run("click Play");
        Run("down Girl3");
        Until(() => Globals.gameover == 1, 20);
        Run("wait 1");
        // A whole second of frames after game over still gives exactly one ad.
        Assert.Single(Regex.Matches(console.ToString(), "interstitial shown"));
        Run("click Restart");
        Run("wait 0.1");
        // A forced game over after Restart shows a second ad, so the once-per-game-over rule
        // starts afresh with each round.
        Globals.gameover = 1;
        Run("wait 1");
        Assert.Equal(2, Regex.Matches(console.ToString(), "interstitial shown").Count);
    }

    [Fact]
    public void OneMusicObjectLivesAcrossSceneLoads()
    {
        Run("wait 0.1");
        var music = Assert.Single(GameObject.FindGameObjectsWithTag("Music"));
        Run("click Play");
        Run("wait 0.1");
        Run("click Back");
        Run("wait 0.1");
        // Going Menu, Game, Menu keeps the very same Music object, and no second one is added.
        Assert.Same(music, Assert.Single(GameObject.FindGameObjectsWithTag("Music")));
    }
}
