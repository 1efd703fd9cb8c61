/*
 * Lazily created singleton that calls the gate server through HttpSender and reports the outcome
 * as a RET_TYPE. RequestAction wraps a service name, an action name and a parameter table into one
 * JSON request and posts it synchronously. It hands the parsed reply back through its out
 * parameter only when the reply's ret field is 0; every other outcome yields a null table plus an
 * error code. UrlEncode and GetHashtavleObject are standalone helpers.
 */
using System;
using System.Collections;
using System.Text;
using GameNet.GameNetSender;

namespace GameNet.GameNetController
{
	/// <summary>
	/// 获取gateServer入口地址服务
	/// </summary>
    public class GateServerServiceManager
    {
        #region Static Field

        private static GateServerServiceManager _instance;
        private const int SUCESS_GATE_RET = 0;

        #endregion

        #region Property

        public static GateServerServiceManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new GateServerServiceManager();
                }
                return _instance;
            }
        }

        private bool m_isInitGateServerSucess;

        /// <summary>
        /// 是否成功初始化服务器入口地址
        /// </summary>
        public bool IsInitGateServerSucess
        {
            get { return m_isInitGateServerSucess; }
            set { m_isInitGateServerSucess = value; }
        }

        #endregion

        #region Private Method
        /// <summary>
        /// Percent-encodes every UTF-8 byte as lowercase hex, letters and digits included: "A"
        /// becomes "%41" and "é" becomes "%c3%a9".
        /// </summary>
        public string UrlEncode(string str)
        {
            StringBuilder sb = new StringBuilder();
            byte[] byStr = System.Text.Encoding.UTF8.GetBytes(str); //默认是System.Text.Encoding.Default.GetBytes(str)
            for (int i = 0; i < byStr.Length; i++)
            {
                sb.Append(@"%" + byStr[i].ToString("x2"));
            }

            return (sb.ToString());
        }
        /// <summary>
        /// A null table yields an empty string and a missing key yields the string "0", so callers
        /// never get null for these two cases.
        /// </summary>
        private Object GetHashtavleObject(Hashtable theTable, string thePropertyName)
        {
            if (theTable == null)
            {
                return "";
            }
            return theTable.ContainsKey(thePropertyName) ? theTable[thePropertyName] : "0";
        }
        private RET_TYPE CheckRetType(int ret)
        { 
            // ret为0时调用接口成功
            if (ret == SUCESS_GATE_RET)
            {
                return RET_TYPE.SUCESS_GATE_RET;
            }
          
            // Any nonzero code maps to ERROR_UNKNOW.
            return RET_TYPE.ERROR_UNKNOW;
        }
        private RET_TYPE RequestAction(string Service, string actionName, Hashtable paramTable, out Hashtable webCallTable)
        {
            try
            {
                //构建Request
                Hashtable requestHash = new Hashtable();
                requestHash.Add("service", Service);
                requestHash.Add("action", actionName);
                // params is serialized separately, so the outgoing JSON carries it as a nested
                // JSON string rather than as an object.
                requestHash.Add("params", JsonConvertor<Hashtable>.Object2Json(paramTable));
				requestHash.Add("from", "g");
                //request
                Hashtable webHashTable = HttpSender<Hashtable>.RequstGateServerForData(JsonConvertor<Hashtable>.Object2Json(requestHash));

                // HttpSender returns default(T), which is null here, when the request or the JSON
                // parsing throws.
                if (webHashTable == null)
                {
                    webCallTable = null;
                    return RET_TYPE.ERROR_NO_DATA;
                }

                if (webHashTable.ContainsKey("ret"))
                {
                    int ret = int.Parse(webHashTable["ret"].ToString());
                    // ret为0时调用接口成功
                    if ((int)webHashTable["ret"] == SUCESS_GATE_RET)
                    {
                        webCallTable = webHashTable;
                        return RET_TYPE.SUCESS_GATE_RET;
                    }
                    else
                    {
                        webCallTable = null;
                        return CheckRetType(ret);
                    }
                }
                else
                {
                    webCallTable = null;
                    return RET_TYPE.ERROR_NO_RET;
                }
            }
            catch (Exception e)
            {
                // Any exception in the try block, such as int.Parse failing on a non-numeric ret,
                // ends here. The caller always gets a RET_TYPE and a null table instead of a
                // throw.
                Common.CommonTrace.Log(e);
                webCallTable = null;
                return RET_TYPE.ERROR_EXCEPTION;
            }
        }

        #endregion

    }
}
