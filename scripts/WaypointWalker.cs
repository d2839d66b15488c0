/*
 * Walks the character along one of two waypoint paths while a girl is held and back to the start
 * when she is released. Each girl's hold flag from Globals picks a path and a stopping index, and
 * Update publishes the current indices as Globals.leftwaypoint and rightwaypoint for GameManager
 * and FallingHazard. Both paths share the stopped and back flags: stopped ends the outward walk at
 * a girl, and back ends the return walk at the start. Once both indices are zero, ResetSafe clears
 * Globals.safezone so the Hold scripts accept a new press.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WaypointWalker : MonoBehaviour
{
    public Transform[] waypoints;
    public Transform[] waypointsR;
    public tk2dSpriteAnimator Dom;
    /// <summary>
    /// The index is the number of the waypoint being walked to, not of the last one reached.
    /// </summary>
    private Transform currentWaypoint;
    private int currentIndex;
    private Transform currentWaypointR;
    private int currentIndexR;
    public Transform[] Girl;
    public float moveSpeed;
    /// <summary>
    /// A waypoint counts as reached once the walker is closer than this distance.
    /// </summary>
    public float minDistance;
    /// <summary>
    /// stopped stays 1 from arriving at a girl until the return walk reaches waypoint 0; back
    /// becomes 1 once that return is finished.
    /// </summary>
    public int stopped;
    public int back;
    /// <summary>
    /// This class only writes these mirror fields and never reads them back.
    /// </summary>
    public int seewaypoint;
    public int seewaypointRight;
    public int showsafezone;
    public int gameisover;
    public int showleftwayglobal;
    public int showrightwayglobal;

    public WaypointWalker()
    {
        moveSpeed = 10f;
        minDistance = 2f;
    }

    /// <summary>
    /// Both paths begin by walking toward their waypoint 0, so waypoints and waypointsR each need
    /// at least one entry.
    /// </summary>
    public virtual void Start()
    {
        currentWaypoint = waypoints[0];
        currentIndex = 0;
        currentWaypointR = waypointsR[0];
        currentIndexR = 0;
    }

    /// <summary>
    /// After 0.3 s this turns the character away and clears safezone, so the Hold scripts can
    /// register a press again.
    /// </summary>
    public virtual IEnumerator ResetSafe()
    {
        yield return new WaitForSeconds(0.3f);
        Dom.Play("FaceAway");
        Globals.safezone = 0;
    }

    public virtual void Update()
    {
        seewaypoint = currentIndex;
        seewaypointRight = currentIndexR;
        showsafezone = Globals.safezone;
        gameisover = Globals.gameover;
        // These are copied before the two lines below update the globals, so they show the
        // previous frame's values.
        showleftwayglobal = Globals.leftwaypoint;
        showrightwayglobal = Globals.rightwaypoint;
        Globals.leftwaypoint = currentIndex;
        Globals.rightwaypoint = currentIndexR;
        // Because this runs every frame while both indices are 0, a new ResetSafe starts each such
        // frame; on a return the index reaches 0 as the walker begins its last leg toward waypoint
        // 0, so safezone can clear before it arrives.
        if (currentIndex <= 0 && currentIndexR <= 0)
            StartCoroutine(ResetSafe());
        // FaceOn plays only while the walker is halted at one of the six stopping indices.
        if (stopped == 1 && currentIndex == 4)
            Dom.Play("FaceOn");
        if (stopped == 1 && currentIndex == 2)
            Dom.Play("FaceOn");
        if (stopped == 1 && currentIndex == 7)
            Dom.Play("FaceOn");
        if (stopped == 1 && currentIndexR == 7)
            Dom.Play("FaceOn");
        if (stopped == 1 && currentIndexR == 5)
            Dom.Play("FaceOn");
        if (stopped == 1 && currentIndexR == 2)
            Dom.Play("FaceOn");
        // Girls the walker has gone past get z of -2 so they draw in front: Girl[3] from left index 5,
        // Girl[5] from left index 3 and Girl[0] from right index 4; right index 3 leaves Girl[0] as it was.
        if (currentIndex >= 5)
        {
            Vector3 position = Girl[3].transform.position;
            position.z = -2;
            Girl[3].transform.position = position;
        }
        if (currentIndex <= 4)
        {
            Vector3 position = Girl[3].transform.position;
            position.z = 0;
            Girl[3].transform.position = position;
        }
        if (currentIndex >= 3)
        {
            Vector3 position = Girl[5].transform.position;
            position.z = -2;
            Girl[5].transform.position = position;
        }
        if (currentIndex <= 2)
        {
            Vector3 position = Girl[5].transform.position;
            position.z = 0;
            Girl[5].transform.position = position;
        }
        if (currentIndexR >= 4)
        {
            Vector3 position = Girl[0].transform.position;
            position.z = -2;
            Girl[0].transform.position = position;
        }
        if (currentIndexR <= 2)
        {
            Vector3 position = Girl[0].transform.position;
            position.z = 0;
            Girl[0].transform.position = position;
        }
        // Left return walk: it runs when no left girl is held, the last press was on the left and
        // the return is not yet done, and each arrival steps the index down.
        if (Globals.girl4clicked == 0 && Globals.girl6clicked == 0 && Globals.girl3clicked == 0 && back == 0 && Globals.firstclickL == 1)
        {
            Dom.Play("WalkOn");
            MoveTowardWaypoint();
            if (Vector3.Distance(currentWaypoint.transform.position, transform.position) < minDistance)
            {
                currentIndex--;
                // Reaching waypoint 0 drops the index to -1, which is put back to 0; back = 1 ends
                // this block and stopped = 0 allows a new outward walk.
                if (currentIndex == -1)
                {
                    back = 1;
                    stopped = 0;
                    currentIndex = 0;
                }
                currentWaypoint = waypoints[currentIndex];
            }
        }
        if (Globals.girl4clicked == 1 && stopped == 0)
        {
            Dom.Play("WalkAway");
            MoveTowardWaypoint();
            // Clearing back lets the return walk run once the girl is released.
            back = 0;
            if (stopped == 0 && Vector3.Distance(currentWaypoint.transform.position, transform.position) < minDistance)
            {
                currentIndex++;
                // Passing the last waypoint sets the index to 7, so waypoints needs eight entries
                // for 7 to be its last index and for the walker to rest there.
                if (currentIndex > waypoints.Length - 1)
                {
                    stopped = 1;
                    back = 0;
                    currentIndex = 7;
                }
                currentWaypoint = waypoints[currentIndex];
            }
        }
        if (Globals.girl6clicked == 1 && stopped == 0)
        {
            Dom.Play("WalkAway");
            MoveTowardWaypoint();
            back = 0;
            if (stopped == 0 && Vector3.Distance(currentWaypoint.transform.position, transform.position) < minDistance)
            {
                currentIndex++;
                // Example: arriving at waypoint 4 raises the index to 5, which is put back to 4,
                // so the walker halts at waypoint 4; the index already read 4 while walking from
                // waypoint 3.
                if (currentIndex > 4)
                {
                    stopped = 1;
                    back = 0;
                    currentIndex = 4;
                }
                currentWaypoint = waypoints[currentIndex];
            }
        }
        if (Globals.girl3clicked == 1 && stopped == 0)
        {
            Dom.Play("WalkAway");
            MoveTowardWaypoint();
            back = 0;
            if (stopped == 0 && Vector3.Distance(currentWaypoint.transform.position, transform.position) < minDistance)
            {
                currentIndex++;
                if (currentIndex > 2)
                {
                    stopped = 1;
                    back = 0;
                    currentIndex = 2;
                }
                currentWaypoint = waypoints[currentIndex];
            }
        }
        // This mirrors the left return walk for the right path, using firstclickR and waypointsR.
        if (Globals.girl5clicked == 0 && Globals.girl1clicked == 0 && Globals.girl2clicked == 0 && back == 0 && Globals.firstclickR == 1)
        {
            Dom.Play("WalkOn");
            MoveTowardWaypointR();
            if (Vector3.Distance(currentWaypointR.transform.position, transform.position) < minDistance)
            {
                currentIndexR--;
                if (currentIndexR == -1)
                {
                    back = 1;
                    stopped = 0;
                    currentIndexR = 0;
                }
                currentWaypointR = waypointsR[currentIndexR];
            }
        }
        if (Globals.girl5clicked == 1 && stopped == 0)
        {
            Dom.Play("WalkAway");
            MoveTowardWaypointR();
            back = 0;
            if (stopped == 0 && Vector3.Distance(currentWaypointR.transform.position, transform.position) < minDistance)
            {
                currentIndexR++;
                if (currentIndexR > waypointsR.Length - 1)
                {
                    stopped = 1;
                    back = 0;
                    // As on the left path, waypointsR needs eight entries for 7 to be its last
                    // index.
                    currentIndexR = 7;
                }
                currentWaypointR = waypointsR[currentIndexR];
            }
        }
        if (Globals.girl1clicked == 1 && stopped == 0)
        {
            Dom.Play("WalkAway");
            MoveTowardWaypointR();
            back = 0;
            if (stopped == 0 && Vector3.Distance(currentWaypointR.transform.position, transform.position) < minDistance)
            {
                currentIndexR++;
                if (currentIndexR > 5)
                {
                    stopped = 1;
                    back = 0;
                    currentIndexR = 5;
                }
                currentWaypointR = waypointsR[currentIndexR];
            }
        }
        if (Globals.girl2clicked == 1 && stopped == 0)
        {
            Dom.Play("WalkAway");
            MoveTowardWaypointR();
            back = 0;
            if (stopped == 0 && Vector3.Distance(currentWaypointR.transform.position, transform.position) < minDistance)
            {
                currentIndexR++;
                if (currentIndexR > 2)
                {
                    stopped = 1;
                    back = 0;
                    currentIndexR = 2;
                }
                currentWaypointR = waypointsR[currentIndexR];
            }
        }
    }

    public virtual void MoveTowardWaypoint()
    {
        // The step is moveSpeed units per second along the unit direction; at the default 10 and
        // 60 frames per second that is about 0.17 units per frame, well inside the 2-unit arrival
        // radius.
        Vector3 direction = (currentWaypoint.transform.position - transform.position).normalized * moveSpeed * Time.deltaTime;
        transform.position += direction;
    }

    public virtual void MoveTowardWaypointR()
    {
        // Same step, taken toward the right path's current target.
        Vector3 direction = (currentWaypointR.transform.position - transform.position).normalized * moveSpeed * Time.deltaTime;
        transform.position += direction;
    }

    public virtual void Main()
    {
    }
}
