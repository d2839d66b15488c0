/*
 * A press on girl 2 counts only while safezone is 0, raising her flag and making the right path
 * the active one; release clears her flag and sets safezone.
 */
using UnityEngine;

[System.Serializable]
public class Girl2Hold : MonoBehaviour
{
    public virtual void OnMouseDown()
    {
        if (Globals.safezone == 0)
        {
            Globals.girl2clicked = 1;
            Globals.firstclickR = 1;
            Globals.firstclickL = 0;
        }
    }

    public virtual void OnMouseUp()
    {
        Globals.girl2clicked = 0;
        Globals.safezone = 1;
    }

    public virtual void Main()
    {
    }
}
