/*
 * Builds AchiData from the achievement table (Resources/AchiConfigDataBase).
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds an AchiData from the achievement table row with the given ID.
/// </summary>
public class AchiDataFactory
{
    /// <summary>
    /// Shared by every lookup. The table is loaded from Resources on the first call and then
    /// reused.
    /// </summary>
    private static AchiConfigDataBase m_table;

    public static AchiData GetAchiDataByID(int id)
    {
        if (m_table == null)
        {
            m_table = Resources.Load("AchiConfigDataBase", typeof(AchiConfigDataBase)) as AchiConfigDataBase;
        }
        // Linear search of the table. If IDs repeat, the first matching row wins. An ID that is
        // not in the table gives null.
        AchiConfigData row = m_table._dataTable.FirstOrDefault(item => item.ID == id);
        if (row == null)
        {
            return null;
        }
        // The reached and claimed flags start false; callers set them. Enum.Parse throws if
        // RecordType is not the name of a LogRecordTypes member.
        return new AchiData
        {
            AchiID = row.ID,
            Name = row.Name,
            Description = row.Des,
            SimpleName = row.SimpleName,
            RewardDiamonds = row.Reward,
            LogType = (LogRecordTypes)Enum.Parse(typeof(LogRecordTypes), row.RecordType),
            CountNeed = row.CountNeed,
        };
    }
}
