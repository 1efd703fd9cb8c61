/*
 * Base class for protocol services that build form requests to the game server and receive results
 * through callbacks. The static session values, the pending callback and the item id are shared by
 * every subclass. AddToResponeInvoker stores the callback and item id, and the next
 * WwwRequestAction hands them to a new WwwRequest object, so the two must be called in that order
 * for each request.
 */
using System;
using System.Collections;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using UnityEngine;



// 各个协议处理的接口类

public abstract class Service : Notifier
{
    #region static filed
    public static bool HasLoadNetData;
    protected static int LoginFailedTime;
    protected static string Uid = string.Empty;
    protected static string Sid = string.Empty;
    protected static ResponeHandle responseHandel;
    protected static string itemId;
    private static string m_secret = string.Empty;
    protected static string Secret
    {
        get
        {
            // Computed once and cached. The app secret is MD5-hashed and written as lowercase hex
            // without dashes, and that 32-char string is MD5-hashed and formatted the same way
            // again.
            if (m_secret == string.Empty)
            {
                byte[] txtBytes;
                MD5 md5_1;
                txtBytes = Encoding.Default.GetBytes("YOUR_APP_SECRET".Trim());
                md5_1 = new MD5CryptoServiceProvider();
                var result0 = md5_1.ComputeHash(txtBytes);
                var result = md5_1.ComputeHash(Encoding.Default.GetBytes(BitConverter.ToString(result0).Replace("-", string.Empty).ToLower()));
                m_secret = BitConverter.ToString(result).Replace("-", string.Empty).ToLower();
            }
            return m_secret;
        }
    }

    #endregion

    public Service()
    {
        // The subclass override runs here, before the subclass constructor body, so it cannot rely
        // on values set there.
        RegisterEventHandler();
    }

    protected abstract void RegisterEventHandler();


    // 用户请求函数
    public void Request(ParameterizedThreadStart theHandle, string value1 = "", string value2 = "", string value3 = "", string value4 = "", string value5 = "", string value6 = "", string value7 = "")
    {
        // Keys 0 to 6 are always present, holding empty strings for omitted values, and theHandle
        // runs synchronously on the calling thread.
        Hashtable ht = new Hashtable();
        ht.Add(0, value1);
        ht.Add(1, value2);
        ht.Add(2, value3);
        ht.Add(3, value4);
        ht.Add(4, value5);
        ht.Add(5, value6);
        ht.Add(6, value7);
        theHandle(ht);
    }
    protected void MyStartThread(ParameterizedThreadStart act, object obj)
    {
        Thread thread = new Thread(act.Invoke);
        thread.Start(obj);
    }
    protected RET_TYPE RequestAction(string Service, string actionName, Hashtable paramTable, out Hashtable webCallTable)
    {
        WwwRequestAction(Service, actionName, paramTable);
        webCallTable = null;
        // Returns SUCESS and a null table at once; the server's real result arrives later through
        // the registered callback.
        return RET_TYPE.SUCESS;
    }
    protected void WwwRequestAction(string Service, string actionName, Hashtable paramTable)
    {
        //构建Request
        WWWForm form = new WWWForm();
        form.AddField("Uin", Uid);
        form.AddField("Sid", Sid);
        form.AddField("Secret", Secret);
        form.AddField("service", Service);
        form.AddField("action", actionName);
        form.AddField("key", PlayerSetting.UserKey);
        string paramJson = JsonConvertor<Hashtable>.Object2Json(paramTable);
        Debug.Log("参数" + paramJson + "Service" + Service + "actionName" + actionName);
        form.AddField("params", paramJson);
        form.AddField("from","android");

        //发Request
        GameObject wwwPrefab;
        wwwPrefab = GameObject.Instantiate(Resources.Load("WWW")) as GameObject; 

        WwwRequest wwwRequest = wwwPrefab.GetComponent<WwwRequest>();
        Hashtable header = new Hashtable();
        // The PHP session cookie is sent only once Sid is set, and WwwRequest uses the
        // header-taking WWW overload only when this Cookie entry exists.
        if (!string.IsNullOrEmpty(Sid))
        {
            header.Add("Cookie", "PHPSESSID=" + Sid);
        }
        wwwRequest.Request(form, responseHandel, itemId, header);
    }
    protected static void AddToResponeInvoker(ResponeHandle commondResponseHandle, string ItemID)
    {
        responseHandel = commondResponseHandle;
        itemId = ItemID;
    }
}
