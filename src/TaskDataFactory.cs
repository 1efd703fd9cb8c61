/*
 * Builds TaskData from the task table (Resources/TaskConfigDataBase); an event row (MatchType "0")
 * gives a TaskAccumData.
 */
using System;
using System.Linq;
using UnityEngine;

public class TaskDataFactory
{
    /// <summary>
    /// The table is loaded on the first lookup and reused by every later call.
    /// </summary>
    private static TaskConfigDataBase m_table;

    public static TaskData GetTaskDataByID(int id)
    {
        if (m_table == null)
        {
            m_table = Resources.Load("TaskConfigDataBase", typeof(TaskConfigDataBase)) as TaskConfigDataBase;
        }
        // An id with no row in the table makes the method return null.
        TaskConfigData row = m_table._dataTable.FirstOrDefault(item => item.ID == id);
        if (row == null)
        {
            return null;
        }
        TaskData task = row.MatchType == "0" ? new TaskAccumData() : new TaskData();
        task.ID = row.ID;
        task.Description = row.Des;
        task.SimpleDescription = row.Simple_des;
        task.RewardCoins = row.Reward;
        // Enum.Parse throws when RecordType is not a LogRecordTypes name, so a bad table row stops
        // the build here.
        task.LogType = (LogRecordTypes)Enum.Parse(typeof(LogRecordTypes), row.RecordType);
        task.CountNeed = row.CountNeed;
        return task;
    }
}
