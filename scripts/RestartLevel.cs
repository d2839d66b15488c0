/// <summary>
/// Clicking this object restarts play by applying the same Globals reset as Play and then loading
/// the Game scene. It works the same way whether it is clicked from inside the Game scene or from
/// another scene.
/// </summary>
[System.Serializable]
public class RestartLevel : UnityEngine.MonoBehaviour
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

        // Without these two lines, a reloaded Game scene would inherit the previous round's
        // gameover and score, because static fields survive the reload.
        Globals.gameover = 0;
        Globals.score = 0;

        Globals.girl1power = 0;
        Globals.girl2power = 0;
        Globals.girl3power = 0;
        Globals.girl4power = 0;
        Globals.girl5power = 0;
        Globals.girl6power = 0;

        Globals.power1speed = 30.0f;
        Globals.power2speed = 30.0f;
        Globals.power3speed = 30.0f;
        Globals.power4speed = 30.0f;
        Globals.power5speed = 30.0f;
        Globals.power6speed = 30.0f;

        // Loading Game by name reloads that scene even when it is already the active one.
        UnityEngine.Application.LoadLevel("Game");
    }
    public virtual void Main()
    {
    }
}
