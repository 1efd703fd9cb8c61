/*
 * An achievement built from an achievement table row: texts, diamond reward, the log record it
 * counts and the count it needs, and whether it is reached (IsAchieve) and its gift claimed
 * (IsCollect).
 */
public class AchiData
{
    public int AchiID;
    public string Name;
    public string Description;
    public string SimpleName;
    public int RewardDiamonds;
    public LogRecordTypes LogType;
    public int CountNeed;
    public bool IsAchieve;
    public bool IsCollect;
}
