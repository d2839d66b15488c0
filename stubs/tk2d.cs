// A plain stand-in for the 2D Toolkit components that the scripts use: nothing is drawn; the text mesh
// keeps its committed text and the animator the name of the clip it plays, for the host to show.

/// <summary>A text mesh: what is set in text shows once Commit is called.</summary>
public class tk2dTextMesh : UnityEngine.MonoBehaviour
{
    public string text;
    public string committed;

    public void Commit() => committed = text;
}

/// <summary>A sprite animator: keeps the name of the clip playing.</summary>
public class tk2dSpriteAnimator : UnityEngine.MonoBehaviour
{
    public string playing;

    public void Play(string name) => playing = name;
}
