/// <summary>
/// The other part of Globals: the round state that the scripts share across scenes. Play, Back and
/// RestartLevel reset it; the static constructor sets the power speeds and the starting money.
/// </summary>
public partial class Globals
{
    // 1 while that girl is held.
    public static int girl1clicked;
    public static int girl2clicked;
    public static int girl3clicked;
    public static int girl4clicked;
    public static int girl5clicked;
    public static int girl6clicked;
    // The path of the last accepted hold: 1 on the left or the right one.
    public static int firstclickL;
    public static int firstclickR;
    // 1 from a release until the walker is home again; holds are ignored meanwhile.
    public static int safezone;
    // The walker's waypoint index on each path.
    public static int leftwaypoint;
    public static int rightwaypoint;
    public static int gameover;
    public static int score;
    public static int bestscore;
    public static int pounds;
    public static int girl1power;
    public static int girl2power;
    public static int girl3power;
    public static int girl4power;
    public static int girl5power;
    public static int girl6power;
    // How much a held girl's power bar grows each frame, in hundredths.
    public static float power1speed;
    public static float power2speed;
    public static float power3speed;
    public static float power4speed;
    public static float power5speed;
    public static float power6speed;
}
