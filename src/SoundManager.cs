/*
 * Plays sounds on a fixed pool of AudioSource components attached to the same GameObject, picking
 * sources round-robin. Each source remembers a key made from the game type and the sound name, so
 * StopSound can find the source playing a given sound. When every source is busy, a new sound is
 * dropped.
 */
using UnityEngine;
using SLua;

[CustomLuaClass]
[RequireComponent(typeof(AudioSource))]
public class SoundManager : PXSinletonMonoBehaviour<SoundManager>
{
    private AudioSource[] audioSources;

    /// <summary>
    /// Index where the next search for a free source starts. It can step one past the end, and the
    /// modulo in PlaySound wraps it back.
    /// </summary>
    private int currentPlayIndex = 0;
    private int maxPlayerIndex = 0;

    private string[] audioSourcesNames;

    #region Lifecycle methods

    void Awake()
    {
        // The pool size is fixed here; sources added later are never used. With no sources,
        // PlaySound never plays anything.
        audioSources = base.GetComponents<AudioSource>();
        maxPlayerIndex = audioSources.Length;
        audioSourcesNames = new string[maxPlayerIndex];
    }

    #endregion

    #region Playback
    public void PlaySound(string soundName)
    {
        PlaySound(soundName, PXEnumGameType.MainGame, false);
    }

    public void PlaySound(string soundName, PXEnumGameType gameType)
    {
        PlaySound(soundName, gameType, false);
    }

    public void PlaySound(string soundName, PXEnumGameType gameType, bool loop)
    {
        AudioClip clip = AssetManager.Instance.LoadObject<AudioClip>(soundName, PXEnumResType.Sound, gameType);
        if (clip != null)
        {
            int i;
            int playingIndex = -1;
            // Checks each source once, starting at currentPlayIndex. For example, with 3 sources
            // and currentPlayIndex 2, it checks 2, 0 and 1 and takes the first idle one.
            for (i = currentPlayIndex; i < currentPlayIndex + maxPlayerIndex; i++)
            {
                if (!audioSources[i % maxPlayerIndex].isPlaying)
                {
                    playingIndex = i % maxPlayerIndex;
                }
                if (playingIndex > -1)
                {
                    break;
                }
            }
            if (playingIndex != -1)
            {
                currentPlayIndex = playingIndex;
                // The key is the game type as a number, an underscore and the name; for example,
                // game type 1 and "click" give "1_click".
                audioSourcesNames[currentPlayIndex] = string.Format("{0}_{1}", (int)gameType, soundName);
                audioSources[currentPlayIndex].clip = clip;
                audioSources[currentPlayIndex].loop = loop;
                audioSources[currentPlayIndex].Play();
                currentPlayIndex++;
            }
        }
    }

    /// <summary>
    /// Stops only the first source whose key matches, and clears that key so later searches skip
    /// it.
    /// </summary>
    public void StopSound(string soundName, PXEnumGameType gameType)
    {
        int playingIndex = -1;
        for (int i = 0; i < maxPlayerIndex; i++)
        {
            if (!string.IsNullOrEmpty(audioSourcesNames[i]))
            {
                if (audioSourcesNames[i] == string.Format("{0}_{1}", (int)gameType, soundName))
                {
                    playingIndex = i;
                    break;
                }
            }

        }
        if (playingIndex > -1)
        {
            audioSourcesNames[playingIndex] = null;
            audioSources[playingIndex].Stop();
        }
    }

    public void StopAllSound()
    {
        for (int i = 0; i < maxPlayerIndex; i++)
        {
            audioSources[i].Stop();
            audioSourcesNames[i] = null;
        }
    }

    #endregion
}
