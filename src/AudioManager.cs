/*
 * The game's sound player. There is no sound device here: it logs the sound asked for, while the
 * player's sound switch (PlayerSetting.IsSound) is on. Every sound it is asked for is an effect;
 * nothing asks it for music.
 */
using UnityEngine;

/// <summary>
/// 音效管理
/// </summary>
public class AudioManager
{
    private static AudioManager m_instance;

    public static AudioManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new AudioManager();
            }
            return m_instance;
        }
    }

    public void Play(UIAudioTypes type)
    {
        if (PlayerSetting.IsSound)
        {
            Debug.Log("AudioManager.Play " + type);
        }
    }

    public void Play(AudioTypes type)
    {
        if (PlayerSetting.IsSound)
        {
            Debug.Log("AudioManager.Play " + type);
        }
    }
}
