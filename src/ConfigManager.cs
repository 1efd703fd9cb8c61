/*
 * Holds the config tables that the screens read directly (help, tips, share texts, challenge tasks,
 * user names, pets). Each is the *DataBase asset of the same name under Resources, loaded once on
 * first use.
 */
using System;
using UnityEngine;

/// <summary>
/// 配置表管理
/// </summary>
public class ConfigManager
{
    private static ConfigManager m_instance;
    private PetConfigDataBase m_petDB;

    private ConfigManager()
    {
        HelpDB = Load<HelpConfigDataBase>();
        TipsDB = Load<TipsConfigDataBase>();
        ShareDB = Load<ShareConfigDataBase>();
        ChallengeTaskDB = Load<ChallengeTaskConfigDataBase>();
        UserNameDB = Load<UserNameDataBase>();
        m_petDB = Load<PetConfigDataBase>();
    }

    public static ConfigManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new ConfigManager();
            }
            return m_instance;
        }
    }

    public HelpConfigDataBase HelpDB { get; private set; }
    public TipsConfigDataBase TipsDB { get; private set; }
    public ShareConfigDataBase ShareDB { get; private set; }
    public ChallengeTaskConfigDataBase ChallengeTaskDB { get; private set; }
    public UserNameDataBase UserNameDB { get; private set; }

    /// <summary>
    /// 按ID取宠物配置
    /// </summary>
    public PetConfigData GetPetByID(int id)
    {
        return Array.Find(m_petDB._dataTable, item => item.ID == id);
    }

    private static T Load<T>() where T : ScriptableObject
    {
        return Resources.Load(typeof(T).Name, typeof(T)) as T;
    }
}
