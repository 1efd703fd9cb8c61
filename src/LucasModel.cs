/*
 * The running player's model for one run: score, coins, experience and floor reached, the bonus
 * letters collected, rescue count and fever time. Changes are announced with Refresh under the
 * names the in-game views bind.
 */
using UnityEngine;

public class LucasModel : Model
{
    public const string ModelName = "Lucas";
    private int m_score;
    private int m_coin;
    private int m_exp;
    private int m_posLevel;
    private string m_bonusWord;
    private int m_rescuseTimes;
    private float m_feverTime;

    public LucasModel()
    {
        m_modelName = ModelName;
    }

    /// <summary>
    /// 创建时初始化
    /// </summary>
    public void Init()
    {
        m_feverTime = Configs.FeverTime;
        InitData();
    }

    /// <summary>
    /// 进入游戏时清空本局数据
    /// </summary>
    public void InitData()
    {
        m_score = 0;
        m_coin = 0;
        m_exp = 0;
        m_posLevel = 0;
        m_bonusWord = string.Empty;
        m_rescuseTimes = 0;
    }

    public int Score
    {
        get { return m_score; }
        set
        {
            m_score = value;
            Refresh("Score", null);
        }
    }

    public int Coin
    {
        get { return m_coin; }
        set
        {
            m_coin = value;
            Refresh("Coin", null);
        }
    }

    public int Exp
    {
        get { return m_exp; }
        set
        {
            m_exp = value;
            Refresh("Experience", null);
        }
    }

    /// <summary>
    /// 到达的层数; "PosLevelChange" only when the floor differs
    /// </summary>
    public int PosLevel
    {
        get { return m_posLevel; }
        set
        {
            bool changed = m_posLevel != value;
            m_posLevel = value;
            if (changed)
            {
                Refresh("PosLevelChange", null);
            }
            Refresh("PosLevel", null);
        }
    }

    /// <summary>
    /// 已收集的BONUS字母
    /// </summary>
    public string BonusWord
    {
        get { return m_bonusWord; }
        set
        {
            m_bonusWord = value;
            Refresh("BonusWord", null);
        }
    }

    public int RescuseTimes
    {
        get { return m_rescuseTimes; }
        set { m_rescuseTimes = value; }
    }

    /// <summary>
    /// Fever持续时间 单位s
    /// </summary>
    public float MyFeverTime
    {
        get { return m_feverTime; }
    }
}
