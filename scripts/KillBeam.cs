/*
 * After 3.2 seconds, removes the looking bar woman and beam bar clones, restores an idle BarWoman
 * and destroys the object carrying this script, undoing what CheckonBoy spawned.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class KillBeam : MonoBehaviour
{
    public virtual void Awake()
    {
        StartCoroutine(KillMe());
    }

    public virtual IEnumerator KillMe()
    {
        yield return new WaitForSeconds(3.2f);
        Destroy(GameObject.Find("BarWomanLook(Clone)"));
        Destroy(GameObject.Find("BeamBar(Clone)"));
        Object.Instantiate(Resources.Load("Sprites/BarWoman", typeof(GameObject)));
        Destroy(gameObject);
    }

    public virtual void Main()
    {
    }
}
