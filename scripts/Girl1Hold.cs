/*
 * Holding the mouse on girl 1 raises her hold flag and marks the right path as last pressed;
 * releasing clears it and sets safezone, which blocks presses until WaypointWalker resets it.
 */
using UnityEngine;

[System.Serializable]
public class Girl1Hold : MonoBehaviour
{
    public virtual void OnMouseDown()
    {
        if (Globals.safezone == 0)
        {
            Globals.girl1clicked = 1;
            Globals.firstclickR = 1;
            Globals.firstclickL = 0;
        }
    }

    public virtual void OnMouseUp()
    {
        Globals.girl1clicked = 0;
        Globals.safezone = 1;
    }

    public virtual void Main()
    {
    }
}
