/*
 * Keeps a single music object alive across scene loads by destroying this one when another object
 * is already tagged Music.
 */
using UnityEngine;

[System.Serializable]
public class MusicLooper : MonoBehaviour
{
    public virtual void Awake()
    {
        if (GameObject.FindGameObjectsWithTag("Music").Length > 1)
            Destroy(gameObject);
        DontDestroyOnLoad(transform.gameObject);
    }

    public virtual void Main()
    {
    }
}
