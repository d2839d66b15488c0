/// <summary>
/// On click, applies the same Globals reset as Back and RestartLevel and then loads the Game scene.
/// A new round therefore starts without the score, clicks, powers or gameover value left over from
/// an earlier round.
/// </summary>
[System.Serializable]
public class Play : UnityEngine.MonoBehaviour
{
    public virtual void OnMouseDown()
    {
        Globals.girl1clicked = 0;
        Globals.girl2clicked = 0;
        Globals.girl3clicked = 0;
        Globals.girl4clicked = 0;
        Globals.girl5clicked = 0;
        Globals.girl6clicked = 0;

        Globals.firstclickL = 0;
        Globals.firstclickR = 0;

        Globals.safezone = 0;
        Globals.leftwaypoint = 0;
        Globals.rightwaypoint = 0;

        Globals.gameover = 0;
        Globals.score = 0;

        Globals.girl1power = 0;
        Globals.girl2power = 0;
        Globals.girl3power = 0;
        Globals.girl4power = 0;
        Globals.girl5power = 0;
        Globals.girl6power = 0;

        // Speeds start at 30.0 rather than 0, matching the values Back and RestartLevel set.
        Globals.power1speed = 30.0f;
        Globals.power2speed = 30.0f;
        Globals.power3speed = 30.0f;
        Globals.power4speed = 30.0f;
        Globals.power5speed = 30.0f;
        Globals.power6speed = 30.0f;

        // Static Globals fields outlive LoadLevel, so without the reset above the Game scene would
        // see the previous values.
        UnityEngine.Application.LoadLevel("Game");
    }
    public virtual void Main()
    {
    }
}
