/*
 * The player's achievements. The static totals (coins collected, fever entries, clears) come from
 * the login reply and grow with the log records; SumUp asks the server to complete an achievement
 * once its count is met (the reply sets IsAchieve).
 */
using System;
using System.Collections.Generic;

public class AchiModel : Model
{
    public const string ModelName = "Achievement";
    public static int CollectCoins;
    public static int EnterfeverTimes;
    public static int ClearTimes;
    private List<AchiData> m_achiList;
    private List<int> m_completeAsked;

    public AchiModel()
    {
        m_modelName = ModelName;
        m_achiList = new List<AchiData>();
        m_completeAsked = new List<int>();
    }

    public List<AchiData> AchiList
    {
        get { return m_achiList; }
    }

    /// <summary>
    /// 已达成未领取的成就数
    /// </summary>
    public int AchiOKCount()
    {
        return m_achiList.FindAll(item => item.IsAchieve && !item.IsCollect).Count;
    }

    /// <summary>
    /// 统计记录: coins, fever entries and clears add to their totals, other records compare their value
    /// </summary>
    public void SumUp(LogRecordTypes type, object value)
    {
        int count = Convert.ToInt32(value);
        switch (type)
        {
            case LogRecordTypes.GetCoin:
                CollectCoins += count;
                count = CollectCoins;
                break;
            case LogRecordTypes.GetEnterFever:
                EnterfeverTimes += count;
                count = EnterfeverTimes;
                break;
            case LogRecordTypes.GetClear:
                ClearTimes += count;
                count = ClearTimes;
                break;
        }
        foreach (AchiData achi in m_achiList)
        {
            if (!achi.IsAchieve && achi.LogType == type && count >= achi.CountNeed && !m_completeAsked.Contains(achi.AchiID))
            {
                m_completeAsked.Add(achi.AchiID);
                ServiceManager.Instance.Request(ServiceManager.Instance._AchiService.CompleteAchievementAction, achi.AchiID.ToString());
            }
        }
    }

    /// <summary>
    /// 领取成就奖励
    /// </summary>
    public void CollectAchi(AchiData achi)
    {
        achi.IsCollect = true;
        SortAchiDatas();
    }

    /// <summary>
    /// 排序: gifts to claim first, then unreached, then claimed, each by ID
    /// </summary>
    public void SortAchiDatas()
    {
        m_achiList.Sort((x, y) => State(x) != State(y) ? State(x) - State(y) : x.AchiID - y.AchiID);
    }

    public void UpdateAchi(List<AchiData> achis)
    {
        m_achiList = achis;
        SortAchiDatas();
    }

    private static int State(AchiData achi)
    {
        if (achi.IsCollect)
        {
            return 2;
        }
        return achi.IsAchieve ? 0 : 1;
    }
}
