/*
 * SDKManager, the script the phone's Java side calls back by method name (purchase, share, music
 * state) and that reports to the DC analytics SDK, and the wrappers AndroidNet_IAroundApi (the
 * social SDK: login, user detail, friends, nearby players, rankings, invites) and
 * AndroidNet_ShareApi (shares), which call the Java activity.
 */
using System;
using LitJson;
using UnityEngine;

public class SDKManager : MonoBehaviour
{
    /// <summary>
    /// Last status text, written by the purchase and share steps and callbacks.
    /// </summary>
    private string m_debugName;
    private string m_answer;
    private JsonData m_json = null; //packet
    private string output;
    private string stack;
    /// <summary>
    /// Order id of the last Purchase; PurchaseSucceeded reports the success of that charge with it.
    /// </summary>
    private string lastOrdId;
    /// <summary>
    /// Set from the Java side through setMusicState.
    /// </summary>
    public static string musicState;

    private AndroidJavaClass m_ajc = null;
    private AndroidJavaObject m_jo = null;
    private void Awake()
    {
        // UnityPlayer.currentActivity is the Android activity; every Java call of this class goes
        // through m_jo.
        m_ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        m_jo = m_ajc.GetStatic<AndroidJavaObject>("currentActivity");
        m_debugName = "未发送";
        // NotifyManager events SDK.Purchase and SDK.SNS run Purchase and PostSnsMsg.
        NotifyManager.AddEventHandler(SDK.Purchase.ToString(), Purchase);
        NotifyManager.AddEventHandler(SDK.SNS.ToString(),PostSnsMsg);
    }

    private void Start()
    {
        // Analytics lifecycle: onResume at start and on unpause, onPause on pause,
        // onKillProcessOrExit at quit.
        DCAgent.setReportMode(DCReportMode.DC_DEFAULT);
        DCAgent.onResume();
    }

    void OnApplicationQuit()
    {
        DCAgent.onKillProcessOrExit();
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            DCAgent.onPause();
        }
        else
        {
            DCAgent.onResume();
        }
    }

    public void Purchase(NotifyArgs args)
    {
        int price = 0;
        var textArgs= args as UITipsPopArgs;
        
           // args must be UITipsPopArgs whose Text is a whole number; the same Text is the price
           // reported here and the product sent to Java.
           price= int.Parse(textArgs.Text);
        // The "s" sortable local time followed by the Text, so two buys of the same item in the
        // same second get the same id.
        lastOrdId = DateTime.Now.ToString("s") + textArgs.Text;

        Debug.Log("in purchase");
        m_debugName = "支付-购买道具商品";
        // The charge is reported before the Java purchase starts; its success is reported in
        // PurchaseSucceeded.
        DCVirtualCurrency.onCharge(lastOrdId, price, "RMB", "移动MM");

        // The Java side answers through PurchaseSucceeded or PurchaseFailed on this object.
        m_jo.Call("purchase", textArgs.Text);
       
    }

    public void setMusicState(string state)
    {
        musicState = state;
    }

    public void PurchaseSucceeded(string productIdentifier)
    {
        m_debugName = "购买成功:" + productIdentifier;

        DCVirtualCurrency.onChargeSuccess(lastOrdId);

        // Asks the server for the bought product, count "1".
        ObjectManager.MyPkgModel.RqtBuyDiamond(productIdentifier, "1");
    }
    public void PurchaseFailed(string productIdentifier)
    {
        // A failure is only recorded in m_debugName; no analytics report follows.
        m_debugName = "购买失败:" + productIdentifier;
    }

    public void PostSnsMsg(NotifyArgs args)
    {
        SNSArgs snsArgs = args as SNSArgs;
        // Type 1 shares to Tencent Weibo, any other type to Sina Weibo; both attach the picture
        // named Screenshot.png.
        if (snsArgs.type == 1)
        {
            AndroidNet_ShareApi.Instance.ShareTencentWeibo(snsArgs.msg, "Screenshot.png");
        }
        else
        {
            AndroidNet_ShareApi.Instance.ShareSinaWeibo(snsArgs.msg, "Screenshot.png");
        }
    }

    public void PostSnsMsgSucceeded()
    {
        m_debugName = "分享成功:";
    } //分享成功

    public void PostSnsMsgFailed()
    {
        m_debugName = "分享失败:";
    }//分享失败
}
/// <summary>
/// Lazy singleton over the same Android activity; its void calls return nothing here, and results
/// arrive on the Java side's own terms.
/// </summary>
public class AndroidNet_IAroundApi
{

    private AndroidJavaClass m_AndroidJavaClass = null;
    private AndroidJavaObject m_AndroidJavaObject = null;
    private static AndroidNet_IAroundApi _instance = null;

    /// <summary>
    /// Private, so Instance is the only way to create it.
    /// </summary>
    private AndroidNet_IAroundApi()
    {
        m_AndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        m_AndroidJavaObject = m_AndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
    }
    public static AndroidNet_IAroundApi Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new AndroidNet_IAroundApi();
            }
            return _instance;
        }
    }

    /// <summary>
    /// 1.登陆
    /// </summary>
    public void LoginIAround()
    {
        Debug.Log("IAround");
        m_AndroidJavaObject.Call("LoginIAround");
    }

    /// <summary>
    /// 2.获取用户Id
    /// </summary>
    public long GetLoginUserId()
    {
        Debug.Log("IAround");
        // Call<long> waits for the Java method and returns its value directly.
        return m_AndroidJavaObject.Call<long>("GetLoginUserId");
    }

    /// <summary>
    /// 3.获取用户token
    /// </summary>
    public string GetLoginUserToken()
    {
        Debug.Log("IAround");
        return m_AndroidJavaObject.Call<string>("GetLoginUserToken");
    }

    /// <summary>
    /// 4.获取指定用户详细内容
    /// </summary>
    public void GetUserDetail(long userId)
    {
        Debug.Log("IAround");
        m_AndroidJavaObject.Call("GetUserDetail", userId);
    }

    /// <summary>
    /// 5.获取和用户有关系的好友列表
    /// </summary>
    public void GetFriend(int pagenum, int pagecount)
    {
        Debug.Log("IAround");
        m_AndroidJavaObject.Call("GetFriend", pagenum, pagecount);
    }


    /// <summary>
    /// 6.附近的新朋友列表
    /// </summary>
    public void GetNearUser(int pagenum, int pagecount)
    {
        Debug.Log("IAround");
        m_AndroidJavaObject.Call("GetNearUser", pagenum, pagecount);
    }

    /// <summary>
    /// 7.查询用户排行榜列表
    /// </summary>
    public void GetFriendsRankList(int pagenum, int pagecount)
    {
        Debug.Log("IAround");
        m_AndroidJavaObject.Call("GetFriendsRankList", pagenum, pagecount);
    }



    //五、邀请相关
    /// <summary>
    /// 12.SDK是否可以显示邀请好友页面
    /// </summary>
    public bool checkCanInviteToday()
    {
        Debug.Log("IAround");
        Debug.Log("getstring");
        return m_AndroidJavaObject.Call<bool>("checkCanInviteToday");
    }

    /// <summary>
    /// 13.好友邀请
    /// </summary>
    public void InviteUser(long userId)
    {
        Debug.Log("IAround");
        m_AndroidJavaObject.Call("InviteUser", userId);
    }


    public void getNearTopUserList(int pageno, int pagesize)
    {
        Debug.Log("IAround");
        // The Java method gets a fixed 1 and "all" ahead of the paging arguments.
        m_AndroidJavaObject.Call("getNearTopUserList", 1, "all", pageno, pagesize);
    }
}
/// <summary>
/// Same lazy singleton pattern as AndroidNet_IAroundApi; several share methods have empty bodies
/// and do nothing.
/// </summary>
public class AndroidNet_ShareApi
{

    private AndroidJavaClass m_AndroidJavaClass = null;
    private AndroidJavaObject m_AndroidJavaObject = null;
    private static AndroidNet_ShareApi _instance = null;

    private AndroidNet_ShareApi()
    {
        m_AndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        m_AndroidJavaObject = m_AndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
    }

    public static AndroidNet_ShareApi Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new AndroidNet_ShareApi();
            }
            return _instance;
        }
    }

    public void Init(string listenerObjectName, string callBackFuntionName)
    {
        // Gives the Java side the object name and method it should call back.
        m_AndroidJavaObject.Call("Init", listenerObjectName, callBackFuntionName);
    }

    /// <summary>
    /// 弹出提示框
    /// </summary>
    /// <param name="tipTittle">标题</param>
    /// <param name="tipContent">内容</param>
    public void ShowTips(string tipTittle, string tipContent)
    {
    }

    /// <summary>
    /// 分享到腾讯微博
    /// </summary>
    /// <param name="context">内容</param>
    /// <param name="pictureName">图片名称</param>
    public void ShareTencentWeibo(string context, string pictureName)
    {
        m_AndroidJavaObject.Call("ShareTencentWeibo", context, pictureName);
    }

    /// <summary>
    /// 分享到QQ空间
    /// </summary>
    /// <param name="context">内容</param>
    /// <param name="pictureName">图片名称</param>
    public void ShareQQZone(string context, string pictureName)
    {
    }

    /// <summary>
    /// 分享到新浪微博
    /// </summary>
    /// <param name="context">内容</param>
    /// <param name="pictureName">图片名称</param>
    public void ShareSinaWeibo(string context, string pictureName)
    {
        m_AndroidJavaObject.Call("ShareSinaWeibo", context, pictureName);
    }

    /// <summary>
    /// 分享到微信
    /// </summary>
    /// <param name="context">内容</param>
    /// <param name="pictureName">图片名称</param>
    public void ShareWeixin(string context, string pictureName)
    {
    }

    /// <summary>
    /// 分享到i朋
    /// </summary>
    /// <param name="context">内容</param>
    public void ShareIAround(string context)
    {
    }

    public string GetString()
    {
        // Always returns an empty string.
        return string.Empty;
    }
}
