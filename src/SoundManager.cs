using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the background music and the sound effects, one AudioSource per sound.
/// </summary>
public class SoundManager : MonoBehaviour
{
    private static SoundManager me;
    public static SoundManager Instance { get { return me; } }

    private AudioSource music;
    private BgMusicType musicType;
    private Dictionary<SoundType, AudioSource> sounds = new Dictionary<SoundType, AudioSource>();

    void Awake()
    {
        me = this;
        // The music source exists only after Awake, so PlayMusicSound must not run before it.
        music = gameObject.AddComponent<AudioSource>();
    }

    /// <summary>
    /// Without bReplay, the music already playing goes on.
    /// </summary>
    public void PlayMusicSound(BgMusicType type, bool bLoop, bool bReplay)
    {
        // Without bReplay, a call for the type already playing returns early and the loop flag is
        // left unchanged.
        if (!bReplay && music.isPlaying && musicType == type)
        {
            return;
        }
        musicType = type;
        music.loop = bLoop;
        music.Play();
        Debug.Log("Music " + type);
    }

    public AudioSource PlaySoundOverlap(SoundType type, bool bLoop)
    {
        AudioSource source;
        // Each SoundType reuses one source, so playing the same sound again restarts it rather
        // than overlapping it.
        if (!sounds.TryGetValue(type, out source))
        {
            source = gameObject.AddComponent<AudioSource>();
            sounds[type] = source;
        }
        source.loop = bLoop;
        source.Play();
        Debug.Log("Sound " + type);
        return source;
    }

    public void StopSoundOverlap(AudioSource source)
    {
        // A null source is accepted and ignored.
        if (source != null)
        {
            source.Stop();
        }
    }
}
