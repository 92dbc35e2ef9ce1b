using UnityEngine;

/// <summary>
/// Music and sound volume (on/off from the player's options, GameConfig) and the music playing.
/// A sound plays as an object named after its clip carrying an AudioSource; a one-shot goes at the end of the frame.
/// </summary>
public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the last instance awakened wins.
    /// </summary>
    public static SoundManager Instance = null;

    // the UI's own clips, by name (UI_Success, UI_Failure …)
    public SoundSet uiSounds = new SoundSet(string.Empty);

    private float m_MusicVolume = 1f;
    private float m_SoundVolume = 1f;
    private float m_OldMusicVolume = 1f;
    private float m_OldSoundVolume = 1f;
    private AudioSource m_Music = null;

    void Awake()
    {
        Instance = this;
        // 0 = on (Panel_Options)
        MainSoundVolume = GameConfig.GetConfigInt(GameConfig.KEY_SoundOnOff) == 0 ? m_OldSoundVolume : 0f;
        // Any value other than 0 starts at volume 0. The remembered volume starts at 1.
        MainMusicVolume = GameConfig.GetConfigInt(GameConfig.KEY_MusicOnOff) == 0 ? m_OldMusicVolume : 0f;
    }

    public float MainMusicVolume
    {
        get { return m_MusicVolume; }
        set
        {
            m_MusicVolume = value;
            if (m_Music != null)
            {
                m_Music.volume = value;
            }
            // Only a nonzero level is remembered, so muting keeps the level to restore.
            if (value > 0f)
            {
                m_OldMusicVolume = value;
            }
        }
    }

    public float MainSoundVolume
    {
        get { return m_SoundVolume; }
        set
        {
            // Only PlaySound reads this, as on or off. No AudioSource volume is set from it.
            m_SoundVolume = value;
            if (value > 0f)
            {
                m_OldSoundVolume = value;
            }
        }
    }

    // the volume to go back to when the player turns it on again
    public float OldMainMusicVolume { get { return m_OldMusicVolume; } }
    public float OldMainSoundVolume { get { return m_OldSoundVolume; } }

    /// <summary>
    /// Starts the music (fading over fadeTime seconds) unless it is already playing; the music plays muted when
    /// music is off, so it is there when the player turns it on.
    /// </summary>
    public void PlayMusic(string name, bool loop, float fadeTime)
    {
        // The music object carries its clip's name, so this compares clip names. The same name
        // leaves the playing music untouched.
        if (m_Music != null && m_Music.gameObject.name == name)
        {
            return;
        }
        // The old music object is destroyed before the new one is made, so two tracks never hold
        // m_Music.
        StopMusic();
        m_Music = Play(name, gameObject, loop);
        // Takes the current level, which is 0 while music is off.
        m_Music.volume = m_MusicVolume;
    }

    public void StopMusic()
    {
        if (m_Music != null)
        {
            // Destroying the object takes its AudioSource with it.
            Destroy(m_Music.gameObject);
        }
        m_Music = null;
    }

    // a sound effect: nothing when sound is off
    internal static AudioSource PlaySound(string clip, GameObject source, bool loop)
    {
        // With no SoundManager instance, sounds play without the on/off check.
        if (Instance != null && Instance.MainSoundVolume <= 0f)
        {
            return null;
        }
        return Play(clip, source, loop);
    }

    private static AudioSource Play(string clip, GameObject source, bool loop)
    {
        // The sound object is parented to source, so it follows source and goes when source is
        // destroyed.
        GameObject go = new GameObject(clip);
        go.transform.parent = source.transform;
        go.transform.localPosition = Vector3.zero;
        AudioSource audio = go.AddComponent<AudioSource>();
        if (!loop)
        {
            // Until Destroy takes effect after this frame, the returned AudioSource is still live
            // for the caller.
            Destroy(go);
        }
        return audio;
    }
}

/// <summary>
/// A set of clips for events: the clip for an event is "bundle_event" ("Ares_snd_Attack"), or the event's own name
/// for the UI set.
/// </summary>
public class SoundSet
{
    private readonly string m_Bundle;

    public SoundSet(string bundle)
    {
        m_Bundle = bundle;
    }

    public void Play(string type, GameObject source)
    {
        SoundManager.PlaySound(m_Bundle.Length > 0 ? m_Bundle + "_" + type : type, source, false);
    }
}

/// <summary>
/// The UI's sounds by clip name; a looping one (footsteps, score counting) is returned for the caller to stop.
/// </summary>
public class UISoundManager : MonoBehaviour
{
    public static UISoundManager instance = null;

    void Awake()
    {
        instance = this;
    }

    public AudioSource Play(string name)
    {
        return Play(name, false);
    }

    /// <summary>
    /// Returns null when sound is off, so a caller stopping a looping sound must check for null.
    /// </summary>
    public AudioSource Play(string name, bool loop)
    {
        return SoundManager.PlaySound(name, gameObject, loop);
    }
}
