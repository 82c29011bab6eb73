/*
 * Persistent sound player whose child objects each carry an AudioSource. PlaySound and StopSound
 * look up a direct child by the exact name on every call, and the music plays from a child named
 * "BGM". obj and bgm are set in the first Awake, so the static methods fail before it; duplicates
 * destroy themselves.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SoundManager : MonoBehaviour
{
    [NonSerialized()]
    public static GameObject instance;
    [NonSerialized()]
    private static GameObject obj;
    [NonSerialized()]
    private static GameObject bgm;
    public SoundManager()
    {
    }

    public virtual void Awake()
    {
        if (instance == null)
        {
            instance = gameObject;
            UnityEngine.Object.DontDestroyOnLoad(gameObject);
            obj = gameObject;
            bgm = obj.transform.FindChild("BGM").gameObject;
        }
        else
        {
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    public static void PlaySound(string mySound)
    {
        // A missing child name gives null, and .gameObject then throws.
        GameObject audioObject = obj.transform.FindChild(mySound).gameObject;
        ((AudioSource)audioObject.GetComponent(typeof(AudioSource))).Play();
    }

    public static void StopSound(string mySound)
    {
        GameObject audioObject = obj.transform.FindChild(mySound).gameObject;
        ((AudioSource)audioObject.GetComponent(typeof(AudioSource))).Stop();
    }

    public static void PlayBGM()
    {
        AudioSource a = (AudioSource)bgm.GetComponent(typeof(AudioSource));
        // Skipping Play while playing keeps repeated PlayBGM calls from restarting the track.
        if (!a.isPlaying)
        {
            a.Play();
        }
    }

    public static void StopBGM()
    {
        ((AudioSource)bgm.GetComponent(typeof(AudioSource))).Stop();
    }
} // class SoundManager
