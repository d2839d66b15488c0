/*
 * Drives the bar woman's periodic look and the six power bars that fill while a girl is held.
 * Start loops on random waits and calls CheckonBoy each time to swap the idle bar woman for her
 * looking sprite with a beam. Update reads the walker's waypoint indices and the girl hold flags
 * from Globals each frame. A bar grows only once the walker has reached that girl's stopping
 * index, and a full bar pays 10 points, spawns hearts and lowers that bar's fill speed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameManager : MonoBehaviour
{
    public int number;
    public Transform powerbar1;
    public Transform powerbar1bar;
    public Transform powerbar2;
    public Transform powerbar2bar;
    public Transform powerbar3;
    public Transform powerbar3bar;
    public Transform powerbar4;
    public Transform powerbar4bar;
    public Transform powerbar5;
    public Transform powerbar5bar;
    public Transform powerbar6;
    public Transform powerbar6bar;

    public virtual IEnumerator Start()
    {
        // The loop ends only when number becomes non-zero; the int overload of Random.Range
        // excludes 18, so each wait is a whole number of seconds from 4 to 17.
        while (number == 0)
        {
            yield return new WaitForSeconds(Random.Range(4, 18));
            CheckonBoy();
        }
        // Runs only after the loop exits; Find returns a single match, so with several clones
        // present only one of each is removed.
        Object.Instantiate(Resources.Load("Sprites/BeamBar", typeof(GameObject)));
        Object.Instantiate(Resources.Load("Sprites/Beam", typeof(GameObject)));
        Destroy(GameObject.Find("Beam(Clone)"));
        Destroy(GameObject.Find("BeamBar(Clone)"));
    }

    public virtual void CheckonBoy()
    {
        // Removes the idle bar woman whether she is the scene original or a spawned clone, then
        // spawns her looking sprite with the beam and its bar.
        Destroy(GameObject.Find("BarWoman"));
        Destroy(GameObject.Find("BarWoman(Clone)"));
        Object.Instantiate(Resources.Load("Sprites/BarWomanLook", typeof(GameObject)));
        Object.Instantiate(Resources.Load("Sprites/BeamBar", typeof(GameObject)));
        Object.Instantiate(Resources.Load("Sprites/Beam", typeof(GameObject)));
    }

    public virtual void Update()
    {
        // The index thresholds match where WaypointWalker halts for each girl: left 2, 4 and 7 for
        // girls 3, 6 and 4, and right 7, 5 and 2 for girls 5, 1 and 2.
        if (Globals.leftwaypoint >= 2 && Globals.girl3clicked == 1)
        {
            powerbar3.gameObject.SetActive(true);
            Vector3 v = powerbar3bar.localScale;
            // Growth is power3speed / 100 per frame, so the fill rate depends on frame rate.
            v.x += Globals.power3speed / 100;
            powerbar3bar.localScale = v;
        }
        // Releasing the girl hides the bar but keeps its scale, so the fill resumes from where it
        // stopped.
        if (Globals.girl3clicked == 0)
            powerbar3.gameObject.SetActive(false);
        // This is checked even while the bar is hidden; going from the reset value 1 to 27 takes
        // 26 units of growth, and lowering power3speed afterwards makes each later fill slower.
        if (powerbar3bar.localScale.x >= 27)
        {
            Object.Instantiate(Resources.Load("Sprites/HeartSet3", typeof(GameObject)));
            Vector3 r = powerbar3bar.localScale;
            r.x = 1;
            powerbar3bar.localScale = r;
            Globals.score += 10;
            Globals.power3speed--;
        }
        if (Globals.leftwaypoint >= 4 && Globals.girl6clicked == 1)
        {
            powerbar6.gameObject.SetActive(true);
            Vector3 v = powerbar6bar.localScale;
            v.x += Globals.power6speed / 100;
            powerbar6bar.localScale = v;
        }
        if (Globals.girl6clicked == 0)
            powerbar6.gameObject.SetActive(false);
        if (powerbar6bar.localScale.x >= 27)
        {
            Object.Instantiate(Resources.Load("Sprites/HeartSet6", typeof(GameObject)));
            Vector3 r = powerbar6bar.localScale;
            r.x = 1;
            powerbar6bar.localScale = r;
            Globals.score += 10;
            Globals.power6speed--;
        }
        if (Globals.leftwaypoint >= 7 && Globals.girl4clicked == 1)
        {
            powerbar4.gameObject.SetActive(true);
            Vector3 v = powerbar4bar.localScale;
            v.x += Globals.power4speed / 100;
            powerbar4bar.localScale = v;
        }
        if (Globals.girl4clicked == 0)
            powerbar4.gameObject.SetActive(false);
        if (powerbar4bar.localScale.x >= 27)
        {
            Object.Instantiate(Resources.Load("Sprites/HeartSet4", typeof(GameObject)));
            Vector3 r = powerbar4bar.localScale;
            r.x = 1;
            powerbar4bar.localScale = r;
            Globals.score += 10;
            Globals.power4speed--;
        }
        if (Globals.rightwaypoint >= 7 && Globals.girl5clicked == 1)
        {
            powerbar5.gameObject.SetActive(true);
            Vector3 v = powerbar5bar.localScale;
            v.x += Globals.power5speed / 100;
            powerbar5bar.localScale = v;
        }
        if (Globals.girl5clicked == 0)
            powerbar5.gameObject.SetActive(false);
        if (powerbar5bar.localScale.x >= 27)
        {
            Object.Instantiate(Resources.Load("Sprites/HeartSet5", typeof(GameObject)));
            Vector3 r = powerbar5bar.localScale;
            r.x = 1;
            powerbar5bar.localScale = r;
            Globals.score += 10;
            Globals.power5speed--;
        }
        if (Globals.rightwaypoint >= 5 && Globals.girl1clicked == 1)
        {
            powerbar1.gameObject.SetActive(true);
            Vector3 v = powerbar1bar.localScale;
            v.x += Globals.power1speed / 100;
            powerbar1bar.localScale = v;
        }
        if (Globals.girl1clicked == 0)
            powerbar1.gameObject.SetActive(false);
        if (powerbar1bar.localScale.x >= 27)
        {
            Object.Instantiate(Resources.Load("Sprites/HeartSet1", typeof(GameObject)));
            Vector3 r = powerbar1bar.localScale;
            r.x = 1;
            powerbar1bar.localScale = r;
            Globals.score += 10;
            Globals.power1speed--;
        }
        if (Globals.rightwaypoint >= 2 && Globals.girl2clicked == 1)
        {
            powerbar2.gameObject.SetActive(true);
            Vector3 v = powerbar2bar.localScale;
            v.x += Globals.power2speed / 100;
            powerbar2bar.localScale = v;
        }
        if (Globals.girl2clicked == 0)
            powerbar2.gameObject.SetActive(false);
        if (powerbar2bar.localScale.x >= 27)
        {
            Object.Instantiate(Resources.Load("Sprites/HeartSet2", typeof(GameObject)));
            Vector3 r = powerbar2bar.localScale;
            r.x = 1;
            powerbar2bar.localScale = r;
            Globals.score += 10;
            Globals.power2speed--;
        }

    }

    public virtual void Main()
    {
    }
}
