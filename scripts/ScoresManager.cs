/*
 * Loads the saved best score, refreshes the four score labels every frame, and at game over clears
 * the play objects, reveals the final and best score labels and saves a new best.
 */
using UnityEngine;

[System.Serializable]
public class ScoresManager : MonoBehaviour
{
    public tk2dTextMesh score;
    public tk2dTextMesh highestscore;
    public tk2dTextMesh finalscore;
    public tk2dTextMesh bestscore;
    public Transform finalscoretext;
    public Transform bestscoretext;
    public int getbest;

    public virtual void Start()
    {
        // GetInt returns 0 when no BestScore key has been saved yet.
        getbest = PlayerPrefs.GetInt("BestScore");
        Globals.bestscore = getbest;
    }

    public virtual void Update()
    {
        if (Globals.gameover == 1)
        {
            Destroy(GameObject.Find("NewDom"));
            Destroy(GameObject.Find("BarWoman"));
            Destroy(GameObject.Find("BarWomanLook"));
            Destroy(GameObject.Find("BarWoman(Clone)"));
            Destroy(GameObject.Find("BarWomanLook(Clone)"));
            Destroy(GameObject.Find("Beam(Clone)"));
            Destroy(GameObject.Find("Beam"));
            finalscoretext.gameObject.SetActive(true);
            bestscoretext.gameObject.SetActive(true);
            // Using >= saves on a tie as well, and this block repeats every frame while gameover
            // stays 1.
            if (Globals.score >= Globals.bestscore)
            {
                Globals.bestscore = Globals.score;
                PlayerPrefs.SetInt("BestScore", Globals.bestscore);
            }
        }
        score.text = "Score: " + Globals.score.ToString();
        // Commit applies the changed text to the tk2d mesh.
        score.Commit();
        // Shows the best loaded at start, not a new best reached in this session.
        highestscore.text = "Highest: " + getbest.ToString();
        highestscore.Commit();
        finalscore.text = "Final Score: " + Globals.score.ToString();
        finalscore.Commit();
        bestscore.text = "Best Score: " + Globals.bestscore.ToString();
        bestscore.Commit();
    }

    public virtual void Main()
    {
    }
}
