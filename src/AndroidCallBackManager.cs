/*
 * Receives string callbacks from the native Android/iOS operations SDK and turns them into game
 * events or UI updates. Start passes this GameObject's name and the method name CallBackFuntion to
 * AndroidNet_ShareApi.Init. Each private callback takes one string. The friend, nearby and
 * top-list callbacks pass the raw JSON on in SDKReturnEventArgs.JsonResult for listeners to parse.
 */
using UnityEngine;
using System.Runtime.InteropServices;

/// <summary>
///Android Ios 运营模块回调
/// </summary>
public class AndroidCallBackManager : View
{
    #region

    [DllImport("__Internal")]
    private static extern void InitCallBackObj(string callBackObj, string callBackFunctionName);

    #endregion

    #region Override Functions

    void Start()
    {
        AndroidNet_ShareApi.Instance.Init(gameObject.name, "CallBackFuntion");
    }

    // AndroidSDK登录成功回调
    private void LoginIAroundSucessCallBack(string userId)
    {
        // Stored before the event is raised so listeners of ActionLoginIAroundSucess can read the
        // user id from Galobaldata.
        Galobaldata.Instance.Userid = userId;
        RaiseEvent(NotifyEventTypes.ActionLoginIAroundSucess.ToString(), null);
    }


    // Android SDK获得玩家信息成功回调
    private void GetIAroundUserDetailSucessCallBack(string result)
    {
        // The result string is not forwarded; listeners get null event args.
        RaiseEvent(NotifyEventTypes.ActionGetIAroundUserDetailSucess.ToString(), null);
    }

    // 获取好友队列成功
    private void GetIAroundFriendSucessCallBack(string result)
    {
        RaiseEvent(NotifyEventTypes.ActionGetIAroundFriendSucess.ToString(), new SDKReturnEventArgs() { JsonResult = result });
    }

    // android 获取附近的人
    private void GetIAroundGetNearUserSucessCallBack(string result)
    {
        RaiseEvent(NotifyEventTypes.ActionGetNearbySucess.ToString(), new SDKReturnEventArgs() { JsonResult = result });
    }

    // ios 邀请玩家回调成功
    private void InviteUserUserSucessCallBack(string result)
    {
        InvitationResult invitationResult = JsonConvertor<InvitationResult>.Json2Object(result);
    }

    /// <summary>
    /// 支付完成回调
    /// </summary>
    private void IAroundPayCompleteCallBack(string result)
    {

    }
    private void IAroundPayFailedCallBack(string result)
    {
    }
    // Android 获取地区排行榜
    private void GetNearTopUserListSucessCallBack(string result)
    {
        RaiseEvent(NotifyEventTypes.ActionGetNearTopUserListSucess.ToString(), new SDKReturnEventArgs() { JsonResult = result });
    }
    /// <summary>
    /// 上传点数成功回调
    /// </summary>
    private void uploadPointSucessCallBack(string result)
    {
    }
    /// <summary>
    /// 创建订单成功回调
    /// </summary>
    private void CreateOrderSucessCallBack(string result)
    {
    }
    private void CallBackFuntion(string msg)
    {
        // Shows the message as a tip, then closes the share and loading UI whatever the message
        // says.
        SceneManager.UITip(msg);
        SceneManager.UINotice(UINoticeStatus.CloseShare, string.Empty, string.Empty);
        SceneManager.UINotice(UINoticeStatus.CloseLoading, string.Empty, string.Empty);
    }
    #endregion
}
