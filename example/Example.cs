// The start: plays the engine's part for the scripts, on the stand-in in stubs/. It lays out the Menu
// and Game scenes and the prefabs in code (art is blank), loads Menu, then reads one command a line:
// down NAME, up NAME, click NAME (the mouse on a live object), wait SECONDS (frames of 1/60 s), show.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Example
{
    // Girl1 to Girl6, each above her stop: left path 2, 4, 7 for Girl3, Girl6, Girl4 and right path
    // 2, 5, 7 for Girl2, Girl1, Girl5. Pair rows stand one above another, Girl5and4 highest.
    static readonly Vector3[] girlAt =
    {
        new Vector3(15, 3, 0), new Vector3(6, 1, 0), new Vector3(-6, 1, 0),
        new Vector3(-21, 5, 0), new Vector3(21, 5, 0), new Vector3(-12, 3, 0),
    };

    public static void Main()
    {
        Register();
        Application.LoadLevel("Menu");
        string line;
        while ((line = Console.ReadLine()) != null)
            Command(line, Console.Out);
    }

    /// <summary>Registers the Menu and Game levels and the prefabs that the scripts load.</summary>
    public static void Register()
    {
        Engine.Level("Menu", () =>
        {
            Button<Play>("Play", 0, 0);
            Music();
        });
        Engine.Level("Game", Game);
        foreach (var blank in new[] { "BarWoman", "BarWomanLook", "BeamBar", "GameOver" })
            Engine.Prefab("Sprites/" + blank);
        // Starts above the rows; at 3 units a second it passes all three in its 3.2 s.
        var beam = Engine.Prefab("Sprites/Beam");
        beam.transform.position = new Vector3(0, 7, 0);
        beam.transform.localScale = new Vector3(50, 0.2f, 1);
        beam.AddComponent<FallingHazard>();
        beam.AddComponent<KillBeam>();
        beam.AddComponent<Collider>();
        for (int n = 1; n <= 6; n++)
        {
            var heart = Engine.Prefab("Sprites/HeartSet" + n);
            heart.transform.position = girlAt[n - 1];
            heart.AddComponent<RisingSprite>();
        }
    }

    static void Game()
    {
        Music();
        var dom = new GameObject("NewDom");
        var walker = dom.AddComponent<WaypointWalker>();
        walker.Dom = dom.AddComponent<tk2dSpriteAnimator>();
        walker.waypoints = Path("L", -3);
        walker.waypointsR = Path("R", 3);
        walker.Girl = new[]
        {
            Girl<Girl1Hold>(1, "Girl1and6"), Girl<Girl2Hold>(2, "Girl2and3"), Girl<Girl3Hold>(3, "Girl2and3"),
            Girl<Girl4Hold>(4, "Girl5and4"), Girl<Girl5Hold>(5, "Girl5and4"), Girl<Girl6Hold>(6, "Girl1and6"),
        };
        new GameObject("BarWoman");
        var bars = new Transform[7];
        for (int n = 1; n <= 6; n++)
        {
            var bar = At("PowerBar" + n, girlAt[n - 1].x, girlAt[n - 1].y + 1);
            bar.SetActive(false);
            bars[n] = bar.transform;
        }
        var manager = new GameObject("GameManager").AddComponent<GameManager>();
        manager.powerbar1 = manager.powerbar1bar = bars[1];
        manager.powerbar2 = manager.powerbar2bar = bars[2];
        manager.powerbar3 = manager.powerbar3bar = bars[3];
        manager.powerbar4 = manager.powerbar4bar = bars[4];
        manager.powerbar5 = manager.powerbar5bar = bars[5];
        manager.powerbar6 = manager.powerbar6bar = bars[6];
        var scores = new GameObject("Scores").AddComponent<ScoresManager>();
        scores.score = At("Score", -20, 9).AddComponent<tk2dTextMesh>();
        scores.highestscore = At("Highest", 20, 9).AddComponent<tk2dTextMesh>();
        scores.finalscore = At("FinalScore", 0, 3).AddComponent<tk2dTextMesh>();
        scores.bestscore = At("BestScore", 0, 2).AddComponent<tk2dTextMesh>();
        scores.finalscoretext = scores.finalscore.transform;
        scores.bestscoretext = scores.bestscore.transform;
        scores.finalscore.gameObject.SetActive(false);
        scores.bestscore.gameObject.SetActive(false);
        new GameObject("Ads").AddComponent<ShowAds>();
        Button<RestartLevel>("Restart", -3, -4);
        Button<Back>("Back", 3, -4);
    }

    static GameObject At(string name, float x, float y)
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    static void Button<T>(string name, float x, float y) where T : MonoBehaviour, new()
    {
        var g = At(name, x, y);
        g.AddComponent<T>();
        g.AddComponent<Collider>();
    }

    static void Music()
    {
        var g = new GameObject("Music") { tag = "Music" };
        g.AddComponent<MusicLooper>();
    }

    static Transform Girl<T>(int n, string pair) where T : MonoBehaviour, new()
    {
        var g = At("Girl" + n, girlAt[n - 1].x, girlAt[n - 1].y);
        g.tag = pair;
        g.AddComponent<T>();
        g.AddComponent<Collider>();
        return g.transform;
    }

    // Eight markers from the walker's home, step apart in x; kept inactive so that show lists what is drawn.
    static Transform[] Path(string name, float step)
    {
        var path = new Transform[8];
        for (int i = 0; i < 8; i++)
        {
            var g = At(name + i, step * i, 0);
            g.SetActive(false);
            path[i] = g.transform;
        }
        return path;
    }

    /// <summary>Carries out one typed command.</summary>
    public static void Command(string line, TextWriter output)
    {
        var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        var arg = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "down":
            case "up":
            case "click":
                var target = GameObject.Find(arg);
                if (target == null)
                {
                    output.WriteLine("no live object named '" + arg + "'");
                    return;
                }
                if (words[0] != "up")
                    target.SendMessage("OnMouseDown");
                if (words[0] != "down")
                    target.SendMessage("OnMouseUp");
                return;
            case "wait":
                if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                    break;
                for (int i = 0; i < Math.Round(seconds * 60); i++)
                    Engine.Frame(1 / 60f);
                return;
            case "show":
                foreach (var g in GameObject.Live())
                {
                    if (!g.activeSelf)
                        continue;
                    var text = g.GetComponent<tk2dTextMesh>();
                    var animator = g.GetComponent<tk2dSpriteAnimator>();
                    output.WriteLine(g.name + " " + g.transform.position + (text != null ? " \"" + text.committed + "\"" : "")
                        + (animator != null ? " " + animator.playing : ""));
                }
                return;
        }
        output.WriteLine("unknown command: " + line);
    }
}
