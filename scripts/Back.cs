/// <summary>
/// When the object carrying this component is clicked, resets the shared static Globals state to
/// its starting values and then loads the Menu scene. Play and RestartLevel apply the same reset,
/// so whichever scene opens next sees cleared clicks, waypoints, score and powers.
/// </summary>
[System.Serializable]
public class Back : UnityEngine.MonoBehaviour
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

        // Unlike the counters above, which return to 0, each power speed returns to 30.0.
        Globals.power1speed = 30.0f;
        Globals.power2speed = 30.0f;
        Globals.power3speed = 30.0f;
        Globals.power4speed = 30.0f;
        Globals.power5speed = 30.0f;
        Globals.power6speed = 30.0f;

        // The reset runs before the load because static Globals fields keep their values across a
        // scene change.
        UnityEngine.Application.LoadLevel("Menu");
    }
    public virtual void Main()
    {
    }
}
