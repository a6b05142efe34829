/*
 * Sound player for the game: Awake loads every clip under Resources/Sounds into a name-keyed table
 * and sets Instance. Clips are played by name or by clip reference, but only if a clip of that
 * name was loaded. One-shot sounds go through one source and a looping sound through another,
 * while muting applies to the sources array.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(AudioSource))]
public class SFXScript : MonoBehaviour
{
    public static SFXScript Instance;
    private Dictionary<string, AudioClip> sounds = new Dictionary<string, AudioClip>();

    public AudioSource oneShotSoundsSource;
    public AudioSource loopSoundSource;
	
	public AudioSource[] sources;
    
    private bool isSoundMuted;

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
        Object[] audios = Resources.LoadAll("Sounds");
        if (audios.Length > 0)
        {
            foreach (Object o in audios)
            {
                var audioClip = (AudioClip)o;
                // Add throws when two loaded clips share a name.
                sounds.Add(audioClip.name, audioClip);
            }
        }
        else
        {
            Debug.LogWarning("Can't find sounds in dir _assets/Resources/Sounds_!");
        }
    }

    public void PlaySound(string clipName)
    {
        if (clipName.Length > 0)
        {
            if (sounds.ContainsKey(clipName))
            {
                // A one-shot is dropped, not queued, while the source is still playing an earlier
                // one.
                if (!oneShotSoundsSource.isPlaying)
                {
                    oneShotSoundsSource.PlayOneShot(sounds[clipName]);
                }
            }
            else
            {
                Debug.LogWarning("Can't find audioclip with name : " + clipName);
            }
        }
        else
        {
            Debug.LogWarning("Audioclip not attached to script");
        }
    }
    
    public void PlaySound(AudioClip clip)
    {
        if (clip)
        {
            // The lookup is by name, so the passed clip plays only if a clip with the same name
            // was loaded from Resources/Sounds; the loaded copy is what plays.
            if (sounds.ContainsKey(clip.name))
            {
                if (!oneShotSoundsSource.isPlaying)
                {
                    oneShotSoundsSource.PlayOneShot(sounds[clip.name]);
                }
            }
            else
            {
                Debug.LogWarning("Can't find audioclip with name : " + clip.name);
            }
        }
        else
        {
            Debug.LogWarning("Audioclip not attached to script");
        }
    }

    public void PlayLoopSound(AudioClip clip)
    {
        if (clip)
        {
            if (sounds.ContainsKey(clip.name))
            {
                // A new loop is ignored while another is playing; call StopLoopSound first to
                // switch.
                if (!loopSoundSource.isPlaying)
                {
                    loopSoundSource.clip = sounds[clip.name];
                    loopSoundSource.loop = true;
                    loopSoundSource.Play();
                }
            }
            else
            {
                Debug.LogWarning("Can't find audioclip with name : " + clip.name);
            }
        }
        else
        {
            Debug.LogWarning("Audioclip not attached to script");
        }
    }

    public void StopLoopSound()
    {
        // Clearing loop and clip leaves the source ready for the next PlayLoopSound.
        loopSoundSource.Stop();
        loopSoundSource.loop = false;
        loopSoundSource.clip = null;
    }
	
	    public void MuteSounds(bool flag)
    {
        foreach (var source in sources)
        {
            source.mute = flag;
        }
    }
}
