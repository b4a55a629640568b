/*
 * A singleton that persists across scenes and plays one-shot click and wrong sounds. It uses the
 * AudioSource that RequireComponent guarantees on the same object, and Common's sound helpers
 * reach it through instance.
 */
using UnityEngine;
using DG.Tweening;

#region 
[RequireComponent(typeof(AudioSource))]
public class AudioPlay : MonoBehaviour
{
    public static AudioPlay instance;
    public AudioClip clickClip;
    public AudioClip wrongClip;
    public AudioSource audio;

    // Use this for initialization
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        if (instance == null)
            instance = this;
        else if (instance != this)
            Destroy(gameObject);

        audio = GetComponent<AudioSource>();
    }

    public void PlayClick()
    {
        // PlayOneShot lets repeated clicks overlap on the same source without cutting each other
        // off.
        audio.PlayOneShot(clickClip);
    }

    public void PlayWrong()
    {
        audio.PlayOneShot(wrongClip);
    }
}

#endregion
