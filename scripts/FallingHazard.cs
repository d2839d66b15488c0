/*
 * Moves a hazard down the screen at speed units per second and ends the game when it touches a
 * girl-tagged collider once the walker's left or right waypoint index has reached that tag's
 * threshold; ending means setting Globals.gameover to 1 and spawning the GameOver prefab.
 */
using UnityEngine;

[System.Serializable]
public class FallingHazard : MonoBehaviour
{
    public float speed;

    public FallingHazard()
    {
        speed = 3f;
    }

    public virtual void Update()
    {
        transform.Translate(Vector3.down * speed * Time.deltaTime);
    }

    public virtual void OnTriggerEnter(Collider thing)
    {
        // && binds tighter than ||, so each test reads as tag and left index, or tag and right
        // index; the thresholds are 5, 3 and above 0.
        if (thing.tag == "Girl5and4" && Globals.leftwaypoint >= 5 || thing.tag == "Girl5and4" && Globals.rightwaypoint >= 5)
        {
            Globals.gameover = 1;
            Object.Instantiate(Resources.Load("Sprites/GameOver", typeof(GameObject)));
        }
        if (thing.tag == "Girl1and6" && Globals.leftwaypoint >= 3 || thing.tag == "Girl1and6" && Globals.rightwaypoint >= 3)
        {
            Globals.gameover = 1;
            Object.Instantiate(Resources.Load("Sprites/GameOver", typeof(GameObject)));
        }
        if (thing.tag == "Girl2and3" && Globals.leftwaypoint > 0 || thing.tag == "Girl2and3" && Globals.rightwaypoint > 0)
        {
            Globals.gameover = 1;
            Object.Instantiate(Resources.Load("Sprites/GameOver", typeof(GameObject)));
        }

    }

    public virtual void Main()
    {
    }
}
