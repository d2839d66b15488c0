/*
 * Floats a sprite upward at speed units per second and destroys it 1.2 seconds after it wakes; at
 * the default speed of 1 it rises about 1.2 units.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RisingSprite : MonoBehaviour
{
    public float speed;

    public RisingSprite()
    {
        speed = 1f;
    }

    public virtual void Awake()
    {
        StartCoroutine(KillMe());
    }

    public virtual void Update()
    {
        transform.Translate(Vector3.up * speed * Time.deltaTime);
    }

    public virtual IEnumerator KillMe()
    {
        yield return new WaitForSeconds(1.2f);
        Destroy(gameObject);
    }

    public virtual void Main()
    {
    }
}
