/*
 * Drives the server calls around a play session: fetching level IDs, starting a run with chosen
 * items, settling a finished run, using a pet, ending the tutorial, upgrading a property and
 * syncing the server clock. Each action packs its Hashtable argument into an integer-keyed
 * request, registers a private response handler with an ID string, and calls RequestAction. The
 * handler then writes into ObjectManager models or PlayerSetting, or drives SceneManager.
 * GameOverRespone and GamePrepareRespone also act on failure, and NewGuideEndRespone ignores the
 * result type entirely.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Common;

/// <summary>
/// 游戏玩法服务类
/// </summary>
public class GamePlayService : Service
{
    public GamePlayService()
        : base()
    { }
    /// <summary>
    /// 获取关卡
    /// </summary>
    /// <param name="obj"></param>
    public void GetMapAction(object obj)
    {
        Hashtable parameters = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable request = new Hashtable();
        request.Add(0, parameters["0"].ToString());
        AddToResponeInvoker(GetMapRespone, parameters["0"].ToString());
        Hashtable responeHashtable;
        RET_TYPE theType = RequestAction("UserService", "getMap", request, out responeHashtable);
    }
    /// <summary>
    /// 游戏开始
    /// </summary>
    /// <param name="obj"></param>
    public void GamePrepareAction(object obj)
    {
        Hashtable parameters = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable request = new Hashtable();
        List<int> items = new List<int>();
        // parameters["0"] holds JSON text of item IDs. The text is parsed, converted to an int
        // array and copied into a List<int> that is sent under key 0. The unparsed JSON text is
        // registered as the handler's ItemID and is echoed back in the ActionGameReady event.
        object parsedItems = JsonConvertor<object>.Json2Object(parameters["0"].ToString());
        int[] itemIDs = ObjectConvertor<object>.Object2ListInt(parsedItems);
        for (int index = 0; index < itemIDs.Length; index++)
        {
            items.Add(itemIDs[index]);
        }
        request.Add(0, items);
        AddToResponeInvoker(GamePrepareRespone, parameters["0"].ToString());
        Hashtable responeHashtable;
        RET_TYPE theType = RequestAction("UserService", "playGame", request, out responeHashtable);
    }
    /// <summary>
    /// 游戏结束
    /// </summary>
    /// <param name="obj"></param>
    public void GameOverAction(object obj)
    {
        Hashtable parameters = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable request = new Hashtable();
        // All six fields, keys "0" through "5", are required and are sent as strings. The handler
        // ignores ItemID, so string.Empty is registered.
        request.Add(0, parameters["0"].ToString());
        request.Add(1, parameters["1"].ToString());
        request.Add(2, parameters["2"].ToString());
        request.Add(3, parameters["3"].ToString());
        request.Add(4, parameters["4"].ToString());
        request.Add(5, parameters["5"].ToString());
        AddToResponeInvoker(GameOverRespone, string.Empty);
        Hashtable responeHashtable;
        RET_TYPE theType = RequestAction("UserService", "gameOver", request, out responeHashtable);
    }
    /// <summary>
    /// 使用飞天龙
    /// </summary>
    /// <param name="obj"></param>
    public void UsePetAction(object obj)
    {
        Hashtable parameters = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable request = new Hashtable();
        request.Add(0, parameters["0"].ToString());
        AddToResponeInvoker(UsePetRespone, parameters["0"].ToString());
        Hashtable responeHashtable;
        RET_TYPE theType = RequestAction("UserService", "usePet", request, out responeHashtable);
    }
    /// <summary>
    /// 新手引导结束
    /// </summary>
    /// <param name="obj"></param>
    public void NewGuideEndAction(object obj)
    {
        Hashtable parameters = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable request = new Hashtable();
        // The request is sent empty. parameters["0"] is used only as the handler's ItemID, but it
        // must still be present or ToString throws.
        AddToResponeInvoker(NewGuideEndRespone,parameters["0"].ToString());
        Hashtable responeHashtable;
        RET_TYPE theType = RequestAction("UserService", "newGuideEnd", request, out responeHashtable);
    }
    /// <summary>
    /// 获取服务器时间
    /// </summary>
    /// <param name="obj"></param>
    public void GetServerTimeAction(object obj)
    {
        Hashtable request = new Hashtable();
        AddToResponeInvoker(GetServerTimeRespone, string.Empty);
        UnityEngine.Debug.Log("发送 ServerTime 请求");
        Hashtable responeHashtable;
        // Unlike the other actions in this class, this one targets InitService.
        RET_TYPE theType = RequestAction("InitService", "serverTime", request, out responeHashtable);
    }
    /// <summary>
    /// 提升属性
    /// </summary>
    /// <param name="obj"></param>
    public void UpgradePropertyAction(object obj)
    {
        Hashtable parameters = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable request = new Hashtable();
        request.Add(0, parameters["0"].ToString());
        request.Add(1, parameters["1"].ToString());
        AddToResponeInvoker(UpgradePropertyRespone, parameters["0"].ToString());
        Hashtable responeHashtable;
        RET_TYPE theType = RequestAction("UserService", "upgradeProperty", request, out responeHashtable);
    }
    private void NewGuideEndRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        // This runs whatever the result type is: it closes the loading notice, clears the guide
        // flag and switches to the main view.
        SceneManager.UINotice(UINoticeStatus.CloseLoading);
        PlayerSetting.IsGuide = false;
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.DaylyFever, UIGameOverSubStatus.Countting);       
    }
    /// <summary>
    /// 获取关卡时响应
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    private void GetMapRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            // The queue is emptied first, so each reply replaces the previous level IDs instead of
            // appending to them.
            ObjectManager.MyPlanetModel.NetLevelIDs.Clear();
            CommonTools.ApplyAllItem(ObjectConvertor<object>.Object2ListString(responeHashtable["info"]), delegate(string item)
            {
                // Entries of two characters or fewer are dropped; for example, "12" is skipped
                // while "101" is queued.
                if (item.Length > 2)
                    ObjectManager.MyPlanetModel.NetLevelIDs.Enqueue(item);
            });
        }
    }
    /// <summary>
    /// 提升属性响应
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    private void UpgradePropertyRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            ReturnRetErrorEventArgs getMsgResult = new ReturnRetErrorEventArgs();
            getMsgResult.RetType = theType;
            RaiseEvent(NotifyEventTypes.ActionUpdateProperty.ToString(), getMsgResult);
        }
    }
    /// <summary>
    /// 服务器时间响应
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    private void GetServerTimeRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            ReturnRetErrorEventArgs getMsgResult = new ReturnRetErrorEventArgs();
            getMsgResult.RetType = theType;
            UnityEngine.Debug.Log(responeHashtable["server_time"]);
            // ServerTime is updated only when the reply carries server_time, and the value must
            // parse as an int.
            if (responeHashtable["server_time"] != null)
                PlayerSetting.ServerTime = int.Parse( responeHashtable["server_time"].ToString());
        }
    }
    /// <summary>
    /// 使用飞天龙响应
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    private void UsePetRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            try
            {
                // ChoosePetCommand receives the pet ID string. Any exception is logged instead of
                // propagated.
                ChoosePetCommand choosePetCommand = new ChoosePetCommand();
                choosePetCommand.Execute(ItemID);
            }
            catch (Exception e)
            {
                Common.CommonTrace.Log(e);
            }
        }
    }
    /// <summary>
    /// 游戏结束时响应
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    private void GameOverRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            // Settlement combines the run's Score, Coin and PosLevel from MyLucasModel with server
            // multipliers given in hundredths and with a level bonus. For example, exp 150 becomes
            // 1.5, coin 120 becomes 1.2, and Level 10 becomes 10 * 0.5 * 0.01 = 0.05. A missing
            // exp, coin or taskPrize key throws here.
            new SettleCommand().Execute(ObjectManager.MyLucasModel.Score, ObjectManager.MyLucasModel.Coin, ObjectManager.MyLucasModel.PosLevel,
                float.Parse( responeHashtable["exp"].ToString()) / 100.0f,   //宠物经验系数
                float.Parse( responeHashtable["coin"].ToString()) / 100.0f,   //宠物币系数
                ObjectManager.MyPkgModel.Level * 0.5f * 0.01f, //人物等级
                int.Parse(responeHashtable["taskPrize"].ToString()));   //拿到每日任务宝箱
            // Settlement finishes before ExitJumpingCommand runs and before ActionGameOver is
            // raised.
            new ExitJumpingCommand().Execute();
            ReturnRetErrorEventArgs getMsgResult = new ReturnRetErrorEventArgs();
            getMsgResult.RetType = theType;
            RaiseEvent(NotifyEventTypes.ActionGameOver.ToString(), getMsgResult);
        }
        else
        {
            // On failure no settlement happens: the pet loading notice is closed, the game returns
            // to OutsideScene, and the main view opens with the Rank sub-status.
            SceneManager.UINotice(UINoticeStatus.CloseLoadingWithPet);
            GameManager.Instance.GotoState(GameManager.GameState.OutsideScene);
            SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Rank, UIGameOverSubStatus.Countting);
        }
        // Time.timeScale is set back to 1.0 on both paths, so the game runs at normal speed
        // afterwards whatever the outcome.
        UnityEngine.Time.timeScale = 1.0f;
    }
    /// <summary>
    /// 游戏开始前检查响应
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    private void GamePrepareRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            // The coin cost returned in "coin" is deducted locally only on success.
            ObjectManager.MyPkgModel.DelCoin(int.Parse(responeHashtable["coin"].ToString()));
        }
        // The event fires for every outcome and carries RetType and the item JSON as ItemID, so
        // listeners decide whether the run can start.
        ReturnRetErrorEventArgs getMsgResult = new ReturnRetErrorEventArgs();
        getMsgResult.RetType = theType;
        getMsgResult.ItemID= ItemID;
        RaiseEvent(NotifyEventTypes.ActionGameReady.ToString(), getMsgResult);
    }
    protected override void RegisterEventHandler()
    {
    }
}
