/*
 * Sends the SNS login, friend-list, world-rank, score-submit and nearby-player requests to the
 * server service "SnsService" and handles their replies. Each public action first registers a
 * private reply handler through the static AddToResponeInvoker, then calls the inherited
 * RequestAction with an action name and a request Hashtable keyed by integer position. Handlers
 * take an item string, the reply table and a RET_TYPE. Most act only on RET_TYPE.SUCESS, while the
 * login handler also retries failed logins and the nearby handler changes view on every result.
 */
using System;
using System.Collections;
using GameNet.GameNetData;
using GameNet;
using MyLog;
using Net.CommonData;
using Net.Event;
using Common;

public class SNSService:Service
{

    public SNSService()
          : base()
    {

    }
    /// <summary>
    /// 登陆GATE服务器================
    /// </summary>
    /// <param name="obj"></param>
    public void LoginGateServerAction(object obj)
    {
        // An exception here is caught and discarded. When it comes from a missing "0" input entry,
        // ToString on the null value fails before the handler is registered, so no request goes
        // out.
        try
        {
            // Input arrives as an object converted to a Hashtable with string keys, while the
            // outgoing request uses integer keys, so input "0" becomes request slot 0.
            Hashtable HashInput = ObjectConvertor<object>.Object2Hashtable(obj);
            Hashtable HashRequest = new Hashtable();
            HashRequest.Add(0, HashInput["0"].ToString());
            AddToResponeInvoker(new ResponeHandle(LoginGateServerRespone), string.Empty);
            Hashtable responeHashtable;
            RET_TYPE theType= base.RequestAction("SnsService", "login", HashRequest, out responeHashtable);
           
        }
        catch (Exception)
        {
        }

    }
    /// <summary>
    /// 获取GATE服务器的朋友列表=============
    /// </summary>
    /// <param name="obj"></param>
    public void LoginGateServerGetFriendListAction(object obj)
    {
        Hashtable HashRequest = new Hashtable();
        // Service.AddToResponeInvoker and the unqualified calls elsewhere reach the same static
        // member of the base class.
        Service.AddToResponeInvoker(new ResponeHandle(GetFriendListRespone), string.Empty);

        Hashtable responeHashtable;
        RET_TYPE theType = base.RequestAction("SnsService", "getFriendList", HashRequest, out responeHashtable);

    }
    /// <summary>
    /// 获取GATE服务器的世界排行榜玩家列表操作============
    /// </summary>
    /// <param name="obj"></param>
    public void LoginGateServerGetWorldRankPlayerListAction(object obj)
    {
        UnityEngine.Debug.Log("获取GATE服务器的世界排行榜玩家列表操作,无参");
        Hashtable HashRequest = new Hashtable();
        AddToResponeInvoker(new ResponeHandle(GetWordRankPlayerListRespone), string.Empty);
        Hashtable responeHashtable;
        RET_TYPE theType = base.RequestAction("SnsService", "getWorldRank", HashRequest, out responeHashtable);

    }

    /// <summary>
    /// 上传玩家分数信息至服务端
    /// </summary>
    /// <param name="obj"></param>
    public void GateServerSubmitScoreAction(object obj)
    {
        UnityEngine.Debug.Log("获取玩家分数信息");
        Hashtable HashInput = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable HashRequest = new Hashtable();
        HashRequest.Add(0, HashInput["0"].ToString());
        AddToResponeInvoker(new ResponeHandle(SubmitScoreRespone), HashInput["0"].ToString());
        Hashtable responeHashtable;
        RET_TYPE theType = base.RequestAction("SnsService", "submitScore", HashRequest, out responeHashtable);
    }


    /// <summary>
    /// 请求附近好友=============
    /// </summary>
    /// <param name="obj"></param>
    public void RqtNearByPlayerAction(object obj)
    {
        UnityEngine.Debug.Log("请求附近好友");
        Hashtable HashRequest = new Hashtable();
        Service.AddToResponeInvoker(new ResponeHandle(RqtNearByPlayerRespone), string.Empty);
        Hashtable responeHashtable;
        RET_TYPE theType = base.RequestAction("SnsService", "getNearByPerson", HashRequest, out responeHashtable);
    }

    private void SubmitScoreRespone(string ItemID, Hashtable responeHashtable,RET_TYPE theType)
    {
        // Only success raises ActionSubmitScore; a failed submit raises no event and shows no
        // notice.
        if (theType == RET_TYPE.SUCESS)
        {
            ReturnRetErrorEventArgs args = new ReturnRetErrorEventArgs();
            args.RetType = theType;
            RaiseEvent(NotifyEventTypes.ActionSubmitScore.ToString(), args);
        }
    }

    private void GetWordRankPlayerListRespone(string ItemID, Hashtable responeHashtable,RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            UnityEngine.Debug.Log("获取排行榜资料网络回调函数");
            ReturnRetErrorEventArgs args = new ReturnRetErrorEventArgs();
            args.RetType = theType;
            RaiseEvent(NotifyEventTypes.ActionGetGateServerWorldRankList.ToString(), args);
        }
    }

    private void GetFriendListRespone(string ItemID, Hashtable responeHashtable,RET_TYPE theType)
    {
        // On success the whole reply table goes to UpdateFrdListCommand, and an exception it
        // throws is logged through CommonTrace and not passed on.
        if (theType == RET_TYPE.SUCESS)
        {
            try
            {
                UpdateFrdListCommand theUpdateFrdListCommand = new UpdateFrdListCommand();
                theUpdateFrdListCommand.Execute(responeHashtable);
            }
            catch (Exception ex)
            {
                CommonTrace.Log(ex);
            }
        }
    }


    private void LoginGateServerRespone(string ItemID, Hashtable responeHashtable,RET_TYPE theType)
    {
       
      
            if (theType == RET_TYPE.SUCESS)
            {
                // The player fields come from the nested "user" table: sns_uid becomes Service.Uid
                // and user_id becomes PlayerSetting.GameID, and a missing key there throws because
                // ToString is called on null.
                Hashtable UserHashtable = ObjectConvertor<object>.Object2Hashtable(ServiceTool.GetHashtavleObject(responeHashtable, "user"));
                Service.Uid = UserHashtable["sns_uid"].ToString();
                PlayerSetting.GameID = UserHashtable["user_id"].ToString();
                // Convert.ToString turns a missing nickname into an empty string instead of
                // throwing.
                PlayerSetting.UserNickName = Convert.ToString(UserHashtable["nickname"]);
                // The session key is read from the top level of the reply, not from the "user"
                // table.
                Service.Sid = responeHashtable["sns_session_key"].ToString();
                // A success resets the retry counter, so later failures get a fresh set of
                // retries.
                Service.LoginFailedTime = 0;
                ReturnRetErrorEventArgs args = new ReturnRetErrorEventArgs();
                args.RetType = theType;
                RaiseEvent(NotifyEventTypes.ActionLoginGateServer.ToString(), args);
            }
            else
            {

                // The counter is checked before it is raised, so failures at counts 0, 1 and 2
                // each start a new LoginCommand.Login, giving three retries. A failure at count 3
                // shows the timeout notice instead, and in this file only a success resets the
                // counter.
                if (Service.LoginFailedTime < 3)
                {
                    Service.LoginFailedTime++;

                    LoginCommand theLoginCommand = new LoginCommand();
                    theLoginCommand.Login();
                }
                else
                {
                    SceneManager.UINotice(UINoticeStatus.OneButtonNotice, CommonTools.LanguageEnumToContentString(LanguageType.NetOutTimeErrorContent), string.Empty);
                }
            }
            
    }

    private void RqtNearByPlayerRespone(string ItemID, Hashtable responeHashtable,RET_TYPE theType)
    {
        // The loading notice is closed first and the view switches to the nearby page afterwards,
        // whatever the result; only the list update depends on success.
        SceneManager.UINotice(UINoticeStatus.CloseLoading, string.Empty, string.Empty);
        if (theType==RET_TYPE.SUCESS)
        {
            UpdateNearByFrdListCommand theUpdateNearByFrdListCommand = new UpdateNearByFrdListCommand();
            theUpdateNearByFrdListCommand.Execute(responeHashtable);
        }
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.NearBy, UIGameOverSubStatus.Countting);
    }

    protected override void RegisterEventHandler()
    {
    }
}
