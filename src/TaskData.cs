/*
 * A daily task (宇航局任务) built from a task table row: texts, coin reward, the log record it
 * counts and the count it needs, and whether it is done.
 */
public class TaskData
{
    public int ID;
    public string Description;
    public string SimpleDescription;
    public int RewardCoins;
    public LogRecordTypes LogType;
    public int CountNeed;
    public bool TaskSucess;
}
