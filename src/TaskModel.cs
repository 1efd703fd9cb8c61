/*
 * The player's unfinished daily tasks and the one chosen for the run. SumUp counts the log records
 * of the chosen task and asks the server to finish it once the count is met; the reply calls
 * TaskOK, which announces "TaskOK".
 */
using System;
using System.Collections.Generic;

public class TaskModel : Model
{
    public const string ModelName = "Task";
    private List<TaskData> m_taskList;
    private TaskData m_taskChoice;
    private TaskData m_finishAsked;

    public TaskModel()
    {
        m_modelName = ModelName;
    }

    public void Init()
    {
        m_taskList = new List<TaskData>();
        m_taskChoice = null;
    }

    /// <summary>
    /// 本局选中的任务, null when none is left
    /// </summary>
    public TaskData TaskChoice
    {
        get { return m_taskChoice; }
    }

    /// <summary>
    /// 未完成的每日任务
    /// </summary>
    public List<TaskData> TaskList
    {
        get { return m_taskList; }
    }

    public void AddTask(TaskData task)
    {
        if (!m_taskList.Exists(item => item.ID == task.ID))
        {
            m_taskList.Add(task);
        }
    }

    /// <summary>
    /// 选择第一个未完成的任务, its count starting anew
    /// </summary>
    public void ChooseTask()
    {
        m_taskChoice = m_taskList.Find(item => !item.TaskSucess);
        if (m_taskChoice is TaskAccumData)
        {
            (m_taskChoice as TaskAccumData).TimesCurrent = 0;
        }
    }

    /// <summary>
    /// 统计记录: an accumulating task adds the value, another compares it with the count needed
    /// </summary>
    public void SumUp(LogRecordTypes type, object value)
    {
        TaskData task = m_taskChoice;
        if (task == null || task.TaskSucess || task.LogType != type || task == m_finishAsked)
        {
            return;
        }
        int count = Convert.ToInt32(value);
        TaskAccumData accum = task as TaskAccumData;
        if (accum != null)
        {
            accum.TimesCurrent += count;
            count = accum.TimesCurrent;
        }
        if (count >= task.CountNeed)
        {
            m_finishAsked = task;
            ServiceManager.Instance.Request(ServiceManager.Instance._AchiService.FinishTaskAction, task.ID.ToString());
        }
    }

    /// <summary>
    /// 服务器确认任务完成
    /// </summary>
    public void TaskOK(TaskData task)
    {
        if (task != null)
        {
            task.TaskSucess = true;
            Refresh("TaskOK", null);
        }
    }

    /// <summary>
    /// 删除本局任务; the server is asked to drop it only while it is unfinished
    /// </summary>
    public void RqtDelTask(string taskID)
    {
        TaskData task = m_taskList.Find(item => item.ID.ToString() == taskID);
        m_taskList.Remove(task);
        if (m_taskChoice == task)
        {
            m_taskChoice = null;
        }
        if (task != null && !task.TaskSucess)
        {
            ServiceManager.Instance.Request(ServiceManager.Instance._AchiService.DelTaskAction, taskID);
        }
    }
}
