/*
 * Sends one WWW form request as a coroutine, turns the reply into a RET_TYPE and calls the
 * response handler. It then destroys its own GameObject, so each instance serves exactly one
 * request.
 */
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;
public class WwwRequest : MonoBehaviour
{
    private const string SERVER_URL = "http://play.example:81/";
    private const string GATE_SERVER_URL = "http://play.example:81/";

    //INSTANCES------------------------------------------

    public string RequestName;

    public void Request(WWWForm form, ResponeHandle response, string itemID, Hashtable header)
    {
        StartCoroutine(StartRequest(form, response, itemID, header));
    }

    IEnumerator StartRequest(WWWForm form, ResponeHandle response, string itemID, Hashtable header)
    {
        WWW www;
        // Hashtable returns null for a missing key, so without a Cookie entry the plain form
        // overload is used.
        if (header["Cookie"] == null)
        {
            www = new WWW(SERVER_URL, form);
        }
        else
        {
            www = new WWW(SERVER_URL, form.data, header);
        }
        // The coroutine resumes when the download finishes or fails.
        yield return www;
        Debug.Log(www.text);
        Hashtable responseHashtable = JsonConvertor<Hashtable>.Json2Object(www.text);
        RET_TYPE RET;
        if (www.error == null)
        {
            if (responseHashtable.ContainsKey("ret"))
            {
                int ret = int.Parse(responseHashtable["ret"].ToString());
                // A ret equal to ErrorType.SUCESS_RET becomes SUCESS, and other values are mapped
                // by ErrorType.CheckRetType. A reply with no ret field gives ERROR_NO_RET.
                if (ret == ErrorType.SUCESS_RET)
                {
                    RET = RET_TYPE.SUCESS;
                }
                else
                    RET = ErrorType.CheckRetType(ret);
            }
            else
            {
                RET = RET_TYPE.ERROR_NO_RET;
            }
        }
        else
        {
            // A transport error sets GameManager.IsExit and shows a toast that tells no network
            // apart from an unreachable server.
            GameManager.IsExit = true;
            Debug.Log(www.error);
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                SceneManager.ShowToast(string.Empty, "网络异常，请检查网络");
            }
            else
            {
                SceneManager.ShowToast(string.Empty, "服务器连接失败");
            }

            RET = RET_TYPE.ERROR_NO_DATA;
        }
        if (response != null)
        {
            response(itemID, responseHashtable, RET);
        }

        SceneManager.UINotice(UINoticeStatus.CloseLoading, string.Empty, string.Empty);
        GameObject.Destroy(this.gameObject);
    }
}
