/*
 * Loads the clips under Resources/Audio into a name-keyed table on Awake. It then plays them by
 * name through the attached AudioSource, and mutes or unmutes a set of sources. Instance points at
 * the most recently awakened copy.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(AudioSource))]
public class AudioController : MonoBehaviour
{
    public static AudioController Instance;

    private Dictionary<string, AudioClip> sounds = new Dictionary<string, AudioClip>();

    public AudioSource[] sources;
    
    void Awake()
    {
        Instance = this;
        GetAllSounds();
    }
    
    void Start()
    {

    }

    void Update()
    {

    }

    void GetAllSounds()
    {
        Object[] audios = Resources.LoadAll("Audio");
        foreach (Object o in audios)
        {
            AudioClip audioClip = (AudioClip)o;
            // Add throws when two loaded clips share a name.
            sounds.Add(audioClip.name, audioClip);
        }
    }

    public void PlaySound(string name)
    {
        if (!audio.isPlaying)
        {
            audio.PlayOneShot(sounds[name]);
        }
    }

    public void MuteSounds(bool flag)
    {
        foreach (var source in sources)
        {
            source.mute = flag;
        }
    }
}
