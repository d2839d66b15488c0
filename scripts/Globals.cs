/*
 * Sets shared static defaults once, before Globals is first used: six power speeds of 30 and 400
 * pounds.
 */
using System;
using UnityEngine;

[Serializable]
public partial class Globals : MonoBehaviour
{
    static Globals()
    {
        Globals.power1speed = 30f;
        Globals.power2speed = 30f;
        Globals.power3speed = 30f;
        Globals.power4speed = 30f;
        Globals.power5speed = 30f;
        Globals.power6speed = 30f;
        Globals.pounds = 400;
    }

    public virtual void Main()
    {
    }
}
