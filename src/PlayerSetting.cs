/*
 * Holds player-wide settings as static state: login reward tiers, identity strings, and the sound,
 * music and sensitivity options. The options and the platform ID load lazily from PlayerPrefs on
 * first read, with -1 or an empty string meaning not yet loaded. The setters write straight back
 * to PlayerPrefs.
 */
using System;
using UnityEngine;


public class PlayerSetting 
{
    /// <summary>
    /// Coin rewards for login days one to seven; later or out-of-range days reuse the last entry.
    /// </summary>
    private static int[] m_rewardCoins = { 500, 800, 1200, 1800, 2500, 3500, 5000 };

    public static bool IsGuide = false;
    public static bool IsGetDaylyPrize=false;
    public static int LoginTimes = 0;

    public static string UserKey = string.Empty;
    public static string UserURL = string.Empty;
    public static string UserNickName= string.Empty;
    public static string GameID = string.Empty;
    public static int ServerTime = 0;
    /// <summary>
    /// Maps LoginTimes 1 to 7 onto the table; for example, 3 gives 1200, while 0 or 9 give 5000.
    /// </summary>
    public static int RewardCoin
    {
        get
        {
            if(LoginTimes<=7 && LoginTimes>=1)
            {
               return m_rewardCoins[LoginTimes - 1];
               
            }
            return m_rewardCoins[6];
        }
    }
    /// <summary>
    /// Same lookup as RewardCoin, but for an explicit day.
    /// </summary>
    public static int GetTheDayReward(int day)
    {
        if (day <= 7 && day >= 1)
        {
            return m_rewardCoins[day - 1];

        }
        return m_rewardCoins[6];
    }

    private static string m_platformID = string.Empty;
    public static string PlatformID
    {
        get
        {
            // The ID is generated once and stored under IDKey, so it survives restarts.
            // Random.Range excludes its upper bound, so the largest ID is 99999998. The "D8"
            // format pads to eight digits, so 42 becomes "00000042".
            if (m_platformID == string.Empty)
            {
                if (PlayerPrefs.HasKey("IDKey"))
                {
                    m_platformID = PlayerPrefs.GetString("IDKey");
                }
                else
                {
                    m_platformID = UnityEngine.Random.Range(1, 99999999).ToString("D8");
                    PlayerPrefs.SetString("IDKey",m_platformID);
                }
            }
            return m_platformID;
        }
    }

    public static string Version = "1.0";

    private static int m_isSound = -1;
    public static bool IsSound 
    {
        get
        {
            if (m_isSound == -1)
            {
                // Defaults to on when nothing is saved; any saved value other than 1 reads as off.
                m_isSound = 1;
                if (PlayerPrefs.HasKey("IsSound"))
                {
                    m_isSound = PlayerPrefs.GetInt("IsSound");
                }
            }
            return m_isSound == 1;
        }
        set 
        {
            m_isSound = value == true ? 1 : 0;
            PlayerPrefs.SetInt("IsSound", m_isSound);
        }
    }

    private static int m_isMusic = -1;
    public static bool IsMusic 
    {
        get
        {
            if (m_isMusic == -1)
            {
                m_isMusic = 1;
                if (PlayerPrefs.HasKey("IsMusic"))
                {
                    m_isMusic = PlayerPrefs.GetInt("IsMusic");
                }
            }
            return m_isMusic == 1;
        }
        set 
        {
            m_isMusic = value == true ? 1 : 0;
            PlayerPrefs.SetInt("IsMusic", m_isMusic);
            // Unlike IsSound, changing this setting also raises MusicChange through NotifyManager.
            NotifyManager.RaiseEvent(NotifyEventTypes.MusicChange.ToString(), null);
        }
    }

    private static float m_sensitivity = -1;
    public static float Sensitivity
    {
        get
        {
            // A value of -1 marks the setting as not loaded; when nothing is saved, the default is
            // 1.0.
            if (m_sensitivity == -1)
            {
                m_sensitivity = 1.0f;
                if (PlayerPrefs.HasKey("Sensitivity"))
                {
                    m_sensitivity = PlayerPrefs.GetFloat("Sensitivity");
                }
            }
            return m_sensitivity;
        }
        set
        {
            m_sensitivity = value;
            PlayerPrefs.SetFloat("Sensitivity", m_sensitivity);
        }
    }
}
