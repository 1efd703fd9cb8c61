/*
 * Command, the base class of the game's commands, and the commands that set up the models and
 * views, send requests through ServiceManager, and apply the server's replies (friends, nearby
 * players, achievements, tasks, the day's challenge, mail) to the models.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// Asks the server for the day's challenge prize. The request carries no data, so all seven
/// arguments are empty.
/// </summary>
public class ChallengeTaskPrizeRequestCommand : Command
{

    public ChallengeTaskPrizeRequestCommand()
    {
    }
    public void Excute()
    {

        ServiceManager.Instance.Request(ServiceManager.Instance._UserService.GetChallengeTaskPrizeAction, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
    }
}
/// <summary>
/// Asks the server for the day's challenge state. UpdateChallengeTaskCommand turns that kind of
/// reply into PackageModel.ChallengeTaskData.
/// </summary>
public class ChallengeTaskRequestCommand : Command
{
    public ChallengeTaskRequestCommand()
    {
    }

    public void Excute()
    {
        ServiceManager.Instance.Request(ServiceManager.Instance._UserService.GetChallengeTaskAction, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);

    }
}
public class UpdateChallengeTaskCommand : Command
{
    /// <summary>
    /// Reads the keys "server_time", "status", "prize" and "num" from the reply. A missing key
    /// throws on ToString.
    /// </summary>
    public void Excute(Hashtable hashtable)
    {
        // Indexed by DayOfWeek, where Sunday is 0. The table's weeks run from "1" for Monday to
        // "7" for Sunday. For example, Wednesday (3) maps to "3" and Sunday (0) maps to "7".
        string[] weeks = { "7", "1", "2", "3", "4", "5", "6" };
        var now = GetTime(hashtable["server_time"].ToString()).DayOfWeek;

        string week = weeks[(int)now];


        // Takes the first table row for today's week. With no such row, the method returns and
        // leaves ChallengeTaskData as it was.
        var result = from q in ConfigManager.Instance.ChallengeTaskDB._dataTable
                     where q.Week == week
                     select q;
        ChallengeTaskConfigData resultData = result.FirstOrDefault();
        if (resultData == null)
        {
            return;
        }
        ObjectManager.MyPkgModel.ChallengeTaskData.needValue = resultData.Condition;
        ObjectManager.MyPkgModel.ChallengeTaskData.totalStage = resultData.Condition.Count();
        // status is the number of stages already met, which makes it the index of the next stage's
        // condition.
        ObjectManager.MyPkgModel.ChallengeTaskData.stage = int.Parse(hashtable["status"].ToString());

        // While stages remain, the message and known prize describe the next stage. Once status
        // reaches the stage count, they stay on the last stage. With three conditions, status 1
        // uses Condition[1], and status 3 or more uses Condition[2].
        if (int.Parse(hashtable["status"].ToString()) < resultData.Condition.Count())
        {
            // des is a format string whose {0} receives the stage's condition value.
            ObjectManager.MyPkgModel.ChallengeTaskData.msg = string.Format(resultData.des, resultData.Condition[ObjectManager.MyPkgModel.ChallengeTaskData.stage]);
            ObjectManager.MyPkgModel.ChallengeTaskData.kprize = int.Parse(resultData.prizeCount[ObjectManager.MyPkgModel.ChallengeTaskData.stage]);
        }
        else
        {
            ObjectManager.MyPkgModel.ChallengeTaskData.msg = string.Format(resultData.des, resultData.Condition[resultData.Condition.Count() - 1]);
            ObjectManager.MyPkgModel.ChallengeTaskData.kprize = int.Parse(resultData.prizeCount[resultData.Condition.Count() - 1]);
        }

        ObjectManager.MyPkgModel.ChallengeTaskData.prize = int.Parse(hashtable["prize"].ToString());
        ObjectManager.MyPkgModel.ChallengeTaskData.value = Convert.ToInt32(hashtable["num"].ToString());

    }

    /// <summary>
    /// Turns a Unix time in seconds into a DateTime in the local zone, so DayOfWeek is the local
    /// weekday.
    /// </summary>
    private DateTime GetTime(string timeStamp)
    {
        DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        // Appending seven zeros multiplies by 10,000,000, the number of ticks in a second. For
        // example, "86400" becomes 864000000000 ticks, which is one day after the epoch.
        long lTime = long.Parse(timeStamp + "0000000");
        TimeSpan toNow = new TimeSpan(lTime);
        return dtStart.Add(toNow);
    }
}
/// <summary>
/// Base of the game's commands. Deriving from Notifier is what lets commands call RaiseEvent.
/// </summary>
public abstract class Command : Notifier
{
    public Command()
        : base()
    {
    }
}
public class RequestExceptionCommand : Command
{
    public RequestExceptionCommand() { }

    /// <summary>
    /// Turns a failed reply code into on-screen text and closes the loading popup in every case,
    /// including success.
    /// </summary>
    public static void ShowException(RET_TYPE type)
    {
        switch (type)
        {
            case RET_TYPE.SUCESS:
                {
                    break;
                }
            // Both life errors show the code's message as a tip, as the default case does, and
            // also write it to the log.
            case RET_TYPE.ERROR_GAME_BUY_LIFE_IS_FULL:
            case RET_TYPE.ERROR_GAME_LIFE_HAD_SEND:
                {
                    var contentStr = type.Message();
                    Debug.Log("wang" + contentStr);
                    SceneManager.UITip(contentStr);
                    break;
                }
            // No data is treated as a network timeout and gets a one-button notice instead of a
            // tip.
            case RET_TYPE.ERROR_NO_DATA:
                {
                  SceneManager.UINotice(UINoticeStatus.OneButtonNotice, CommonTools.LanguageEnumToContentString(LanguageType.NetOutTimeErrorContent), string.Empty);
                    break;
                }
            default:
                {
                    var contentStr = type.Message();
                    SceneManager.UITip(contentStr);
                    break;
                }
        }
        SceneManager.UINotice(UINoticeStatus.CloseLoading, string.Empty, string.Empty);
    }
    private static void CloseNotice()
    {
        SceneManager.UINotice(UINoticeStatus.CloseTwoButton, string.Empty, string.Empty);
    }
}
public class BreakLineCommand : Command
{
    /// <summary>
    /// Offset above Lucas where the floating score or coin text appears. It is shared by every
    /// instance.
    /// </summary>
    static Vector3 m_textLocalPos = new Vector3(0, 15.0f, 0);


    public void Execute(BreakTypes type, int value, string iconName)
    {
        switch (type)
        {
            case BreakTypes.BreakNormalLine:
                {
                    TextFactory.Instance.ShowTextEffect(value, ObjectManager.MyLucasObj.transform, m_textLocalPos, EffectTypes.EffectScore, string.Empty);
                    ObjectManager.MyLucasModel.Score += value;
                    break;
                }
            case BreakTypes.BreakOwnLine:
                {
                    TextFactory.Instance.ShowTextEffect(200, ObjectManager.MyLucasObj.transform, m_textLocalPos, EffectTypes.EffectCoin, string.Empty);
                    ObjectManager.MyLucasModel.Coin += 200;
                    break;
                }
            case BreakTypes.BreakFrdLine:
                {
                    TextFactory.Instance.ShowTextEffect(100, ObjectManager.MyLucasObj.transform, m_textLocalPos, EffectTypes.EffectBrkline, iconName);
                    ObjectManager.MyLucasModel.Coin += 100;
                    break;
                }
        }
    }
}
public class RequestFriendListCommand : Command
{
    public RequestFriendListCommand() { }

    public void Excute()
    {
        ServiceManager.Instance.Request(ServiceManager.Instance._SNSService.LoginGateServerGetFriendListAction, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
    }
}

public class SortFrdListCommand : Command
{
    public SortFrdListCommand() { }

    public void Execute()
    {
        ObjectManager.MyFrdModel.SortFriendsList();
    }
}
public class UpdateFrdListCommand : Command
{
    public UpdateFrdListCommand() { }

    /// <summary>
    /// Rebuilds the whole friend list from the reply, then sorts it, then raises
    /// ActionGetGateServerFriendList, so listeners only ever see the sorted list. With no "friends"
    /// entry, the model still gets an empty list and the event still fires.
    /// </summary>
    public void Execute(Hashtable requestInfo)
    {
        List<FriendData> allfriend = new List<FriendData>();

        object[] friendList = ObjectConvertor<object>.Object2ListObject(HashHelper.GetHashtableObject(requestInfo, "friends"));
        if (friendList != null)
        {
            // The server time is stored only when friends came back. SendCountTime below is
            // measured against it.
            PlayerSetting.ServerTime = int.Parse(HashHelper.GetHashtableObject(requestInfo, "server_time").ToString());
            Debug.Log(PlayerSetting.ServerTime);

            for (int i = 0; i < friendList.Length; i++)
            {
                FriendData fd = new FriendData();
                Hashtable friend = ObjectConvertor<object>.Object2Hashtable(friendList[i]);
                if (friend != null)
                {
                    fd.FriendID = friend["user_id"].ToString();
                    fd.SNSID = friend["sns_uid"].ToString();
                    fd.CurrentPet = int.Parse(friend["cur_pet"].ToString());
                    fd.TotleExp = int.Parse(friend["exp"].ToString());
                    fd.CurrentPetLevel = int.Parse(friend["cur_pet_grade"].ToString());
                    fd.AvatarID = int.Parse(friend["cur_avatar"].ToString());
                    // Without a nickname, a name is put together from Name1, Name2 and Name3 of
                    // three independently chosen random rows of the user-name table. Random.Range
                    // with ints excludes its upper bound, so each index falls within the table.
                    if (friend["nickname"] != null)
                    {
                        fd.Name = friend["nickname"].ToString();
                    }
                    else
                    {
                        var nameDictionary = ConfigManager.Instance.UserNameDB._dataTable;
                        var length = nameDictionary.Length;
                        var r1 = Random.Range(0, length);
                        var r2 = Random.Range(0, length);
                        var r3 = Random.Range(0, length);
                        fd.Name = nameDictionary[r1].Name1 + nameDictionary[r2].Name2 + nameDictionary[r3].Name3;
                    }
                    fd.Score = int.Parse(friend["score"].ToString());
                    fd.IHaveSendLifeToHim = false;
                    fd.HasSendLifeToMe = false;
                    fd.PictureURL = friend["img"].ToString();
                    // "activated" equal to "0" marks the friend as beaten. Any other value marks
                    // them as not beaten.
                    if (friend["activated"].ToString() == "0")
                    {
                        fd.IsBeated = true;
                    }
                    else
                    {
                        fd.IsBeated = false;
                    }
                    fd.BestLevel = int.Parse(friend["max_level"].ToString());
                    // status 0 means a life was already sent to this friend. Only then is the wait
                    // counted. For example, lastSendTime 1000 with server time 900 gives
                    // SendCountTime 100.
                    if (int.Parse(friend["status"].ToString()) == 0)
                    {
                        fd.IHaveSendLifeToHim = true;
                    }
                    else
                    {
                        fd.IHaveSendLifeToHim = false;
                    }

                    if (fd.IHaveSendLifeToHim)
                    {

                        fd.SendCountTime = int.Parse(friend["lastSendTime"].ToString()) - PlayerSetting.ServerTime;

                    }

                    allfriend.Add(fd);
                }

            }
        }
        ObjectManager.MyFrdModel.UpdateFriendsList(allfriend);
        new SortFrdListCommand().Execute();
        RaiseEvent(NotifyEventTypes.ActionGetGateServerFriendList.ToString(), null);
    }
}
public class UpdateNearByFrdListCommand : Command
{

    public UpdateNearByFrdListCommand() { }

    /// <summary>
    /// Each nearby entry is a four-item array: name, icon address, score and distance. Score and
    /// distance use TryParse, so text that is not a number leaves 0. The list is replaced and then
    /// sorted.
    /// </summary>
    public void Execute(Hashtable requestInfo)
    {
        List<NearByPlayerData> nearByData = new List<NearByPlayerData>();
        object[] nearByPlayer = ObjectConvertor<object>.Object2ListObject(HashHelper.GetHashtableObject(requestInfo, "nearBy"));
        if (nearByPlayer != null)
        {
            for (int i = 0; i < nearByPlayer.Length; i++)
            {
                NearByPlayerData npd = new NearByPlayerData();
                object[] playerArray = ObjectConvertor<object>.Object2ListObject(nearByPlayer[i]);

                npd.name = playerArray[0].ToString();
                npd.iconAddr = playerArray[1].ToString();
                int.TryParse(playerArray[2].ToString(), out npd.score);
                int.TryParse(playerArray[3].ToString(), out npd.distance);
                nearByData.Add(npd);
            }
        }
        ObjectManager.MyPkgModel.UpdateNearByPlayerList(nearByData);
        ObjectManager.MyPkgModel.SortNearByFrdList();
    }

}
public class InitAchiCommand : Command
{
    public InitAchiCommand() { }
    /// <summary>
    /// This command and the other Init*Command model steps register their model once under its
    /// object name. A repeated call keeps the existing model.
    /// </summary>
    public void Execute()
    {
        if (!ObjectManager.IsExitObject(MyObjectNames.Achievement.ToString()))
        {
            AchiModel model = new AchiModel();
            ObjectManager.AddObject(model, MyObjectNames.Achievement.ToString());
        }
    }
}
public class InitFrdCommand : Command
{
    public InitFrdCommand() { }
    public void Execute()
    {
        if (!ObjectManager.IsExitObject(MyObjectNames.Friend.ToString()))
        {
            FriendModel model = new FriendModel();
            ObjectManager.AddObject(model, MyObjectNames.Friend.ToString());
        }
    }
}
public class InitGameCommand : Command
{
    public InitGameCommand() : base() { }

    /// <summary>
    /// Models are created first, then the prefab copies, then ServiceManager.init. The model steps
    /// skip models that already exist, but the prefab copies are made again on every call.
    /// </summary>
    public void Excute(GameObject[] prefabs)
    {
        InitModels();
        InitViews(prefabs);
        InitServiceManager();
    }

    private void InitModels()
    {
        new InitLucasCommand().Execute();
        new InitPkgCommand().Execute();
        new InitFrdCommand().Execute();
        new InitAchiCommand().Execute();
        new InitTaskCommand().Execute();
    }

    private void InitViews(GameObject[] prefabs)
    {
        // Null entries in the array are skipped. Each copy is marked DontDestroyOnLoad, so it
        // outlives later scene loads while the prefab itself stays untouched.
        CommonTools.ApplyAllItem<GameObject>(prefabs, item =>
        {
            if (item!=null)
            {
                var gameObj = UnityEngine.Object.Instantiate(item) as GameObject;
                UnityEngine.Object.DontDestroyOnLoad(gameObj);
            }
        });
    }

    private void InitServiceManager()
    {
        ServiceManager.Instance.init();

    }
}
public class InitPkgCommand : Command
{
    public InitPkgCommand() { }
    public void Execute()
    {
        if (!ObjectManager.IsExitObject(MyObjectNames.Package.ToString()))
        {
            PackageModel model = new PackageModel();
            model.Init();
            ObjectManager.AddObject(model, MyObjectNames.Package.ToString());
        }
    }
}
public class InitPlanetDataCommand : Command
{
    public InitPlanetDataCommand() { }
    /// <summary>
    /// Unlike the other init steps, this one has no existence check: each call builds a new
    /// PlanetModel, runs Init and adds it.
    /// </summary>
    public void Execute()
    {
        PlanetModel model = new PlanetModel();
        model.Init();
        ObjectManager.AddObject(model, MyObjectNames.Planet.ToString());
    }
}
public class InitTaskCommand : Command
{
    public InitTaskCommand() { }
    public void Execute()
    {
        if (!ObjectManager.IsExitObject(MyObjectNames.Task.ToString()))
        {
            TaskModel model = new TaskModel();
            model.Init();
            ObjectManager.AddObject(model, MyObjectNames.Task.ToString());
        }
    }
}
public class AddLogCommand : Command
{
    public AddLogCommand() { }
    /// <summary>
    /// Every log record goes to both models, achievements first. For example, (GetCoin, 50) raises
    /// AchiModel.CollectCoins by 50 and may send a completion request, then reaches
    /// TaskModel.SumUp.
    /// </summary>
    public void Execute(LogRecordTypes type, object value)
    {
        ObjectManager.MyAchiModel.SumUp(type, value);
        ObjectManager.MyTaskModel.SumUp(type, value);
    }
}
public class ChooseTaskCommand : Command
{
    public void Execute()
    {
        ObjectManager.MyTaskModel.ChooseTask();
    }
}
public class CollectAchiCommand : Command
{
    public CollectAchiCommand() { }
    /// <summary>
    /// Only a reached achievement is collected. Collecting marks it claimed, which also re-sorts
    /// the list, shows the diamond reward in a toast by replacing "{0}", and adds the diamonds
    /// locally.
    /// </summary>
    public void Execute(string achiID)
    {
        AchiData achiData = ObjectManager.MyAchiModel.AchiList.SingleOrDefault(item => item.AchiID.ToString() == achiID);
        //去领取奖励
        if (achiData.IsAchieve)
        {
            ObjectManager.MyAchiModel.CollectAchi(achiData);
            var giftNumber = achiData.RewardDiamonds;
            SceneManager.ShowToast(string.Empty, CommonTools.LanguageEnumToContentString(LanguageType.AchiCompleteGetDiamond_Num).Replace("{0}",giftNumber.ToString()));
            ObjectManager.MyPkgModel.AddDiamond(giftNumber);
        }

    }
}
public class SortAchiCommand : Command
{
    public SortAchiCommand() { }
    public void Execute()
    {
        //排序
        ObjectManager.MyAchiModel.SortAchiDatas();
    }
}
public class UpdateAchiCommand : Command
{
    public void Execute(Hashtable userInfo)
    {
        Hashtable achiList = ObjectConvertor<object>.Object2Hashtable(HashHelper.GetHashtableObject(userInfo, "achieve"));
        Hashtable user = ObjectConvertor<object>.Object2Hashtable(HashHelper.GetHashtableObject(userInfo, "user"));
        // The running totals come from the reply's "user" table and replace any earlier values.
        // Convert.ToInt32 of a missing (null) value gives 0.
        AchiModel.CollectCoins = Convert.ToInt32(user["getCoins"]);
        AchiModel.EnterfeverTimes = Convert.ToInt32(user["feverTimes"]);
        AchiModel.ClearTimes = Convert.ToInt32(user["clear"]);
        // With no "achieve" table, the model's list is left as it was.
        if (achiList != null)
        {
            List<AchiData> achiListData = new List<AchiData>();
            foreach (DictionaryEntry achiItem in achiList)
            {
                AchiData achi = AchiDataFactory.GetAchiDataByID(int.Parse(achiItem.Key.ToString()));
                if (achi != null)
                {
                    // Status codes: "0" is not reached, "1" is reached but not claimed, "2" is
                    // claimed. Any other value keeps the factory's false flags.
                    if (achiItem.Value.ToString() == "0")
                    {
                        achi.IsAchieve = false;
                        achi.IsCollect = false;
                    }
                    else if (achiItem.Value.ToString() == "1")
                    {
                        achi.IsAchieve = true;
                        achi.IsCollect = false;
                    }
                    else if (achiItem.Value.ToString() == "2")
                    {
                        achi.IsAchieve = true;
                        achi.IsCollect = true;
                    }

                    achiListData.Add(achi);
                    // The same list is handed over after each addition, so the model ends up
                    // holding every known achievement, sorted. IDs with no table row are left out.
                    ObjectManager.MyAchiModel.UpdateAchi(achiListData);
                }
            }
        }
    }
}
public class UpdateMessageNumCommand : Command
{
    public UpdateMessageNumCommand() { }
    public void Execute(int messageCount)
    {
        ObjectManager.MyPkgModel.MessageCount = messageCount;
    }
}
public class UpdateTaskCommand : Command
{
    public UpdateTaskCommand() { }
    public void Execute(Hashtable userInfo)
    {
        // Only tasks with status "0" are added, each marked not yet succeeded. Other statuses, and
        // IDs with no task data, are skipped.
        Hashtable taskList = ObjectConvertor<object>.Object2Hashtable(HashHelper.GetHashtableObject(userInfo, "task"));

        List<int> taskState = new List<int>();
        if (taskList != null)
        {
            foreach (DictionaryEntry taskItem in taskList)
            {
                if (taskItem.Value.ToString() == "0")
                {
                    taskState.Add(int.Parse(taskItem.Key.ToString()));
                }
            }
        }

        CommonTools.ApplyAllItem(taskState, item =>
        {
            TaskData taskData = TaskDataFactory.GetTaskDataByID(item);
            if (taskData != null)
            {
                taskData.TaskSucess = false;
                ObjectManager.MyTaskModel.AddTask(taskData);
            }
        });

    }

}
public class GetMapCommand
{
    public GetMapCommand()
    {
    }

    /// <summary>
    /// Requests a map for the given difficulty text. This class is not a Command, so it cannot
    /// raise events.
    /// </summary>
    public void Excute(string difficulty)
    {
        ServiceManager.Instance.Request(ServiceManager.Instance._GamePlayService.GetMapAction, difficulty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
    }
}
public class InitLucasCommand : Command
{

    public InitLucasCommand() { }

    //初始化角色
    public void Execute()
    {
        if (!ObjectManager.IsExitObject(MyObjectNames.Lucas.ToString()))
        {
            LucasModel model = new LucasModel();
            model.Init();
            ObjectManager.AddObject(model, MyObjectNames.Lucas.ToString());
        }
    }
}
public class JumpOverCommand : Command
{
    public JumpOverCommand() { }
    public void Excute(string score, string coin, string exp, string level, string feverTimeNum, List<int> FriendIDList, string clearTime, string RescueTimes)
    {
        // Friend IDs are sent as a JSON int array. With no list, an empty string is sent.
        string list = string.Empty;
        if (FriendIDList != null)
        {
            list = JsonConvertor<int[]>.Object2Json(FriendIDList.ToArray());
        }

        // Game time stops before the loading popup and the EventJumpOver event, so play is frozen
        // while the result is sent. exp is accepted but is not among the request's arguments.
        Time.timeScale = 0;
        SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
        RaiseEvent(NotifyEventTypes.EventJumpOver.ToString(), null);
        ServiceManager.Instance.Request(ServiceManager.Instance._GamePlayService.GameOverAction, score, coin, level, feverTimeNum, list, clearTime, RescueTimes);

    }

}
internal class LucasRescueCommand : Command
{
    public LucasRescueCommand() { }
    public void Execute()
    {
    }
}
public class ReceiveMailCommand
{
    public ReceiveMailCommand()
    {
    }

    public void Excute(Hashtable res)
    {
        // The mail's "type" picks the reward. Coin, cream, diamond and energy mails add their
        // "num". An egg mail adds the pet from "petid" at level 1 and shows a toast. Other types
        // change nothing.
        MessageBoxType type = (MessageBoxType)(int.Parse(res["type"].ToString()));
        switch (type)
        {
            case MessageBoxType.BeGaveCoinBySystem:
                ObjectManager.MyPkgModel.AddCoin(int.Parse(res["num"].ToString()));
                break;
            case MessageBoxType.BeGaveCreamBySystem:
                ObjectManager.MyPkgModel.AddCream(int.Parse(res["num"].ToString()));
                break;
            case MessageBoxType.BeGaveDiamondBySystem:
                ObjectManager.MyPkgModel.AddDiamond(int.Parse(res["num"].ToString()));
                break;
            case MessageBoxType.BeGaveEnergyBySystem:
                ObjectManager.MyPkgModel.AddEnergy(int.Parse(res["num"].ToString()));
                break;
            case MessageBoxType.BeGaveEggBySystem:
                ObjectManager.MyPkgModel.AddPet(PackageFactory.GetPetData(int.Parse(res["petid"].ToString()), 1));
                SceneManager.ShowToast(string.Empty, "获得一个新的宠物");
                break;
        }
    }
}
class AddCoinCommand : Command
{
    public AddCoinCommand() { }
    /// <summary>
    /// Only shows the loading popup and asks the server to buy coinCount coins. The local coin
    /// count is not changed here.
    /// </summary>
    public void Execute(int coinCount)
    {
        SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
        ServiceManager.Instance.Request(ServiceManager.Instance._BuyService.BuyCoinAction, coinCount.ToString(), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
    }
}
class AddExpCommand : Command
{
    public AddExpCommand() { }
    public void Execute(int expCount)
    {
        //经验的增加并不需要发送买经验的请求
        ObjectManager.MyPkgModel.AddExp(expCount);
    }
}
class AddScoreCommand : Command
{
    /// <summary>
    /// One RankChangeArgs per command instance, refilled on each Execute.
    /// </summary>
    private RankChangeArgs m_rankChangeArgs;
    public AddScoreCommand() { m_rankChangeArgs = new RankChangeArgs(); }
    public void Execute(int scoreValue)
    {
        // A null result from SetScore means no rank change is announced.
        FriendData myData = ObjectManager.MyPkgModel.SetScore(scoreValue);
		if(myData != null)
		{
			var myFrdData = ObjectManager.MyFrdModel.FrdList.FirstOrDefault(item => item.FriendID == PlayerSetting.GameID);
        
			// The rank is read before the new score is written into the player's list entry below.
			m_rankChangeArgs.CurrentRank = ObjectManager.MyFrdModel.GetRank();
			m_rankChangeArgs.FriendData = myData;
			//直接拷贝原来的好友数据，因为名字.分数等都有可能被改变
			if (myFrdData != null)
			{
				// MyData is the friend list's own entry, so setting its Score also changes that
				// entry in MyFrdModel.FrdList.
				m_rankChangeArgs.MyData = myFrdData;
				m_rankChangeArgs.MyData.Score = scoreValue;
			}
			else
			{
				// When the player has no entry in the friend list, one is built from
				// PlayerSetting's nickname, platform ID and game ID.
				m_rankChangeArgs.MyData = new FriendData() { Name = PlayerSetting.UserNickName, SNSID = PlayerSetting.PlatformID, FriendID = PlayerSetting.GameID, Score = scoreValue };
			}
        
			RaiseEvent(NotifyEventTypes.EventRankChange.ToString(), m_rankChangeArgs);
		}
    }
}
