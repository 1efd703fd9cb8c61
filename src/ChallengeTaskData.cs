/// <summary>
/// Challenge task state: stages, message, value, needed values and two prize amounts.
/// </summary>
public class ChallengeTaskData:PkgDataBase
{
    public int totalStage;		//剩余挑战关卡
    public int stage;
    public string msg;
    public int value;
    public string[] needValue;
    public int prize;
    public int kprize;
}
