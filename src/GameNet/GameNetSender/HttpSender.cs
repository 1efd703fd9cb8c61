/*
 * Sends a string command as a raw UTF-8 POST body to the game server and deserializes the JSON
 * reply into T. The three request methods share the same setup: a 10000 ms timeout, the
 * octet-stream content type, and one static cookie container so session cookies carry over between
 * calls. They differ in logging and in whether the body is written synchronously or through an
 * asynchronous callback. Each catches every exception and returns default(T). The class also holds
 * a query-string builder and a decompressor for zlib-compressed PHP replies.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using System.Threading;
using UnityEngine;
namespace GameNet.GameNetSender
{
    /// <summary>
    /// http发送器
    /// </summary>
    public class HttpSender<T>
    {
        private const string SERVER_URL = "http://api.example/index.php";
        private const string GATE_SERVER_URL = "http://api.example/index.php";

        #region Static Field

        /// <summary>
        /// Signals that ReadCallback has finished writing the request body. Static fields of a
        /// generic class exist once per closed type, so each HttpSender&lt;T&gt; instantiation has
        /// its own event and its own cookie container.
        /// </summary>
        public static ManualResetEvent allDone = new ManualResetEvent(false);

        private static CookieContainer m_cookieContainer = new CookieContainer();

        #endregion

        #region Public Method

        public static T RequstServerForData(string command)
        {
            try
            {
                Debug.Log(":" + command);
                Stream myRequestStream = null;
                StreamReader myStreamReader = null;
                HttpWebResponse myHttpWebResponse = null;
                T ret = default(T);
                string retString;
                byte[] postBytes = Encoding.UTF8.GetBytes(command);
                HttpWebRequest myHttpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(SERVER_URL));

                myHttpWebRequest.Timeout = 10000;         //指定时间10000ms内连不上服务器就返回null
                myHttpWebRequest.Method = "POST";         //使用POST命令发送
                myHttpWebRequest.ContentType = "application/octet-stream";
                myHttpWebRequest.CookieContainer = m_cookieContainer;
                myHttpWebRequest.ContentLength = postBytes.Length;        //形成Http请求包头

                myRequestStream = myHttpWebRequest.GetRequestStream();    //形成Http数据流
                myRequestStream.Write(postBytes, 0, postBytes.Length);

                myHttpWebResponse = (HttpWebResponse)myHttpWebRequest.GetResponse(); //返回响应
                // HttpWebRequest.GetResponse throws WebException for error status codes, and the
                // catch below handles those. A non-OK success status is only logged, and its body
                // is still parsed.
                if (myHttpWebResponse.StatusCode != HttpStatusCode.OK)
                {
                    Debug.Log("请求失败：" + myHttpWebResponse.StatusCode);
                }

                // Response bytes are decoded with Encoding.Default, while the request body was
                // encoded as UTF-8.
                myStreamReader = new StreamReader(myHttpWebResponse.GetResponseStream(), Encoding.Default); //读取返回字符

                retString = myStreamReader.ReadToEnd();
                Debug.Log("返回"+retString);

                ret = JsonConvertor<T>.Json2Object(retString); //转换为json对象

                myStreamReader.Close();
                myHttpWebResponse.Close();
                myRequestStream.Close();

                return ret;
            }
            catch (Exception err)  //捕捉错误,这里可以定制错误显示
            {
                // Failures are logged with the URL and the full command text, and the caller
                // receives default(T), which is null for reference types.
                Debug.Log("SERVER_URL : " + SERVER_URL + "  command : " + command + "  " + err.Message + ":" + err.Data + ":");
                return default(T);
            }
        }

        /// <summary>
        /// Same request as RequstServerForData, without the command and reply logging and without
        /// the status check; GateServerServiceManager.RequestAction calls this one.
        /// </summary>
        public static T RequstGateServerForData(string command)
        {
            try
            {
                T ret = default(T);
                string retString;
                byte[] postBytes = Encoding.UTF8.GetBytes(command);
                HttpWebRequest myHttpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(SERVER_URL));
                myHttpWebRequest.Timeout = 10000;         //指定时间10000ms内连不上服务器就返回null
                myHttpWebRequest.Method = "POST";         //使用POST命令发送
                myHttpWebRequest.ContentType = "application/octet-stream";
                myHttpWebRequest.CookieContainer = m_cookieContainer;
                myHttpWebRequest.ContentLength = postBytes.Length;        //形成Http请求包头

                Stream myRequestStream = myHttpWebRequest.GetRequestStream();    //形成Http数据流
                myRequestStream.Write(postBytes, 0, postBytes.Length);

                HttpWebResponse myHttpWebResponse = (HttpWebResponse)myHttpWebRequest.GetResponse(); //返回响应
                StreamReader myStreamReader = new StreamReader(myHttpWebResponse.GetResponseStream(), Encoding.Default); //读取返回字符

                retString = myStreamReader.ReadToEnd();

                ret = JsonConvertor<T>.Json2Object(retString); //转换为json对象

                myStreamReader.Close();
                myHttpWebResponse.Close();
                myRequestStream.Close();

                return ret;
            }
            catch (Exception err)  //捕捉错误,这里可以定制错误显示
            {
                Debug.Log("SERVER_URL : " + SERVER_URL + "  command : " + command + "  " + err);
                return default(T);
            }
        }

        public static T GetPostServerRequstTestString(string theCommand)
        {
            try
            {
                T ret = default(T);
                string retString;
                byte[] postBytes = Encoding.UTF8.GetBytes(theCommand);
                HttpWebRequest myHttpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(SERVER_URL));
                myHttpWebRequest.Timeout = 10000;         //指定时间10000ms内连不上服务器就返回null
                myHttpWebRequest.Method = "POST";         //使用POST命令发送
                myHttpWebRequest.ContentType = "application/octet-stream";
                myHttpWebRequest.CookieContainer = m_cookieContainer;
                myHttpWebRequest.ContentLength = postBytes.Length;        //形成Http请求包头

                // Reset first so that a signal left over from an earlier call cannot release the
                // wait before this call's body is written.
                allDone.Reset();
                // BeginGetRequestStream returns at once. ReadCallback writes postBytes and sets
                // allDone, and the WaitOne below blocks this thread until then, so GetResponse
                // runs only after the body is written.
                myHttpWebRequest.BeginGetRequestStream(asynchronousResult => ReadCallback(asynchronousResult, postBytes), myHttpWebRequest);

                //等待异步写完成
                allDone.WaitOne();

                HttpWebResponse myHttpWebResponse = (HttpWebResponse)myHttpWebRequest.GetResponse(); //返回响应
                StreamReader myStreamReader = new StreamReader(myHttpWebResponse.GetResponseStream(), Encoding.Default); //读取返回字符

                retString = myStreamReader.ReadToEnd();

                ret = JsonConvertor<T>.Json2Object(retString); //转换为json对象

                myStreamReader.Close();
                myHttpWebResponse.Close();

                return ret;
            }
            catch (Exception err)  //捕捉错误,这里可以定制错误显示
            {
                Debug.Log(err);
                return default(T);
            }
        }

        private static void ReadCallback(IAsyncResult asynchronousResult, byte[] postBytes)
        {
            try
            {
                HttpWebRequest myHttpWebRequest = (HttpWebRequest)asynchronousResult.AsyncState;
                Stream myRequestStream = myHttpWebRequest.EndGetRequestStream(asynchronousResult);
                //write the command's bytes to the request stream.
                myRequestStream.Write(postBytes, 0, postBytes.Length);
                myRequestStream.Close();
            }
            catch (Exception err)
            {
                Debug.Log(err);
            }
            // Set outside the try so the caller blocked in WaitOne is released even when writing
            // the body throws.
            allDone.Set();
        }

        #endregion

        public static string buildQueryStringHashTable(System.Collections.Hashtable ht)
        {

            StringBuilder strBuilder = new StringBuilder();

            foreach (System.Collections.DictionaryEntry item in ht)
            {
                strBuilder.Append(WWW.EscapeURL(item.Key.ToString()) + "=" + WWW.EscapeURL(item.Value.ToString()) + "&");
            }

            return strBuilder.ToString();

        }

        //=========================================================================                       
        //						ZIP压缩/解压缩
        //=========================================================================

        //用于解压php中用gzcompress进行压缩后返回的长文本
        public static string UnZipPhp(string value)
        {
            // Each char is truncated to its low 8 bits, so value must hold one byte per char (code
            // points 0 to 255) for the zlib data to survive.
            byte[] gzBuffer = new byte[value.Length];
            int n = 0;
            foreach (char c in value.ToCharArray())
            {
                gzBuffer[n++] = (byte)c;
            }
            System.IO.MemoryStream ms = new System.IO.MemoryStream(gzBuffer);
            // ZLibStream reads the zlib format (header, deflate data, checksum), which is the
            // format PHP's gzcompress produces.
            System.IO.Compression.ZLibStream compressedzipStream = new System.IO.Compression.ZLibStream(ms, System.IO.Compression.CompressionMode.Decompress);
            System.IO.MemoryStream unzipped = new System.IO.MemoryStream();
            compressedzipStream.CopyTo(unzipped);
            gzBuffer = unzipped.ToArray();
            int count = gzBuffer.Length;

            StringBuilder stringBuilder = new StringBuilder(count);
            for (int i = 0; i < count; i++)
            {
                // Decompressed bytes become chars 0 to 255 one by one, with no UTF-8 decoding, so
                // multibyte text comes back as one char per byte.
                stringBuilder.Append((char)gzBuffer[i]);
            }
            compressedzipStream.Close();
            ms.Close();
            compressedzipStream.Dispose();
            ms.Dispose();
            return stringBuilder.ToString();
        }
    }
}
