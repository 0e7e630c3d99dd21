/*
 * Keeps a single music object alive across scene loads: the first instance survives and hands its
 * AudioSource to the sound manager, and later copies destroy themselves.
 */
using UnityEngine;

public class MusicController : MonoBehaviour
{

    private static bool instance = false;

    // Use this for initialization
    void Start()
    {

        if (instance)
            DestroyImmediate(gameObject);
        else
        {
            DontDestroyOnLoad(gameObject);

            instance = true;

            SSSoundManager.instance.setMusicSource(transform.GetComponent<AudioSource>());
        }
    }


}
