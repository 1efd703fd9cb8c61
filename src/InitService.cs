/*
 * Handles the startup exchange with the server: the version check, login, fetching the update
 * notice, and reacting to the gate-server login result. The actions send empty or single-field
 * requests to InitService with the placeholder ID "a", since none of the handlers read ItemID. On
 * a successful login, the reply table is fed through the achievement, package, task and
 * message-count commands before ActionLoadNetLogInDataOver is raised. A failed login or version
 * check shows a two-button dialog whose OK retries the login and whose Cancel quits the
 * application. RegisterEventHandler subscribes to ActionLoginGateServer, so a successful gate
 * login starts LoginGameServerCommand.
 */
using System;
using System.Collections;
using Common;
using EZReplacer;

/// <summary>
/// 游戏初始化服务类
/// </summary>
public class InitService : Service
{
    string TheURL = string.Empty;
    public InitService()
        : base()
    { }
    /// <summary>
    /// 登陆
    /// </summary>
    /// <param name="obj"></param>
    public void LoginAction(object obj)
    {
        try
        {
            Hashtable responeHashtable = new Hashtable();
            Hashtable request = new Hashtable();
            AddToResponeInvoker(LoginRespone, "a");
            // Exceptions while sending are logged and not rethrown, so no dialog is shown for
            // them.
            RET_TYPE theType = RequestAction("InitService", "loginGame", request, out responeHashtable);
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log(ex);
        }
    }

    /// <summary>
    /// 获取更新通告
    /// </summary>
    /// <param name="obj"></param>
    public void getNoticeInfoRequest(object obj)
    {
        try
        {
            Hashtable responeHashtable = new Hashtable();
            Hashtable request = new Hashtable();
            AddToResponeInvoker(getNoticeInfoRespone, "a");
            RET_TYPE theType = RequestAction("InitService", "getNoticeInfo", request, out responeHashtable);
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log(ex);
        }
    }

    /// <summary>
    /// 检查版本
    /// </summary>
    /// <param name="obj"></param>
    public void CheckVersionAction(object obj)
    {
        try
        {
            Hashtable parameters = ObjectConvertor<object>.Object2Hashtable(obj);
            Hashtable responeHashtable = new Hashtable();
            Hashtable request = new Hashtable();
            // The single parameters["0"] value is sent as a string under key 0. A missing key
            // throws and is caught below.
            request.Add(0, parameters["0"].ToString());
            AddToResponeInvoker(CheckVersionRespone, "a");
            RET_TYPE theType = RequestAction("InitService", "checkVersion", request, out responeHashtable);
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log(ex);
        }
    }
    /// <summary>
    /// 登陆响应
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    private void LoginRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            try
            {
                // The achievement, package and task update commands each receive the whole reply
                // table, and HasLoadNetData is set only after all three return.
                UpdateAchiCommand updateAchiCommand = new UpdateAchiCommand();
                updateAchiCommand.Execute(responeHashtable);
                UpdatePkgCommand updatePkgCommand = new UpdatePkgCommand();
                updatePkgCommand.Execute(responeHashtable);
                UpdateTaskCommand updateTaskCommand = new UpdateTaskCommand();
                updateTaskCommand.Execute(responeHashtable);
                Service.HasLoadNetData = true;

                // server_time is stored both as the UserKey text and as the int ServerTime. A
                // missing key or a non-integer value throws into the catch below.
                PlayerSetting.UserKey = responeHashtable["server_time"].ToString();
                UnityEngine.Debug.Log("Server Time:" + responeHashtable["server_time"].ToString());
                PlayerSetting.ServerTime = int.Parse(responeHashtable["server_time"].ToString());

                UpdateMessageNumCommand messageNumCommand = new UpdateMessageNumCommand();
                // email_num must be boxed as an int, because the direct cast throws
                // InvalidCastException for any other boxed type.
                messageNumCommand.Execute((int)responeHashtable["email_num"]);

                ObjectManager.MyPkgModel.NoticeInfo = responeHashtable["notice_info"].ToString();

                RaiseEvent(NotifyEventTypes.ActionLoadNetLogInDataOver.ToString(), null);
            }
            catch (Exception e)
            {
                // Any failure in the steps above lands here and shows the retry-or-quit dialog.
                // Updates that already ran before the failure are not undone.
                UnityEngine.Debug.Log(e);
                SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(new LoginCommand().Login), new CancelButton(UnityEngine.Application.Quit),
                    CommonTools.LanguageEnumToContentString(LanguageType.LoginErrorContent), string.Empty);
            }
        }
        else
        {
            SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(new LoginCommand().Login), new CancelButton(UnityEngine.Application.Quit),
                CommonTools.LanguageEnumToContentString(LanguageType.LoginErrorContent), string.Empty);
        }
    }

    /// <summary>
    /// 获取更新通告响应
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    private void getNoticeInfoRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            try
            {
                // Only NoticeInfo is refreshed. A missing notice_info key is logged and ignored.
                ObjectManager.MyPkgModel.NoticeInfo = responeHashtable["notice_info"].ToString();
            }
            catch (Exception e)
            {
                UnityEngine.Debug.Log(e);
            }
        }
    }

    /// <summary>
    /// 检查版本响应
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    private void CheckVersionRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            try
            {
                RaiseEvent(NotifyEventTypes.ActionCheckVersionOK.ToString(), null);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.Log(e);
            }
        }
        else
        {
            // A failed version check offers the same login-retry or quit dialog as a failed login.
            SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(new LoginCommand().Login), new CancelButton(UnityEngine.Application.Quit),
               CommonTools.LanguageEnumToContentString(LanguageType.LoginErrorContent), string.Empty);
        }
    }

    /// <summary>
    /// 打开网页
    /// </summary>
    private void OpenURL()
    {
        UnityEngine.Application.OpenURL(TheURL);
    }

    /// <summary>
    /// 连接游戏服务器成功
    /// </summary>
    /// <param name="e"></param>
    private void LogInGateServerEvent(NotifyArgs e)
    {
        // The as-cast yields null for any other argument type, so this event must carry
        // ReturnRetErrorEventArgs.
        ReturnRetErrorEventArgs args = e as ReturnRetErrorEventArgs;
        if (args.RetType == RET_TYPE.SUCESS)
        {
            new LoginGameServerCommand().Excute();
        }
    }

    protected override void RegisterEventHandler()
    {
        // This is the only subscription among the services shown; it routes gate-server login
        // results to LogInGateServerEvent.
        AddEventHandler(NotifyEventTypes.ActionLoginGateServer.ToString(), LogInGateServerEvent);
    }
}
