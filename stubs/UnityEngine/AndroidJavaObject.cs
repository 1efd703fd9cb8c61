/*
 * Stand-in for Unity's AndroidJavaObject and AndroidJavaClass. The Java side of the app (the social
 * SDK, payment and share) is not rebuilt: each call src/ makes is answered as that side would answer
 * it, from android.json, by a message to the callback object (its UnitySendMessage), delivered when
 * the next frame runs. Payment always answers unpaid (the failure callback). A share succeeds: its
 * answer goes to the listener that the share API's Init named.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    /// <summary>
    /// Answers the Java-side calls by method name from android.json, which is read once and cached.
    /// Call queues each reply as an object name, a method and a text. DeliverMessages later passes
    /// the queued replies on by SendMessage at the start of a frame. Call&lt;ReturnType&gt; returns
    /// its values at once instead. The share listener that Init sets stays in static state for
    /// later shares.
    /// </summary>
    public class AndroidJavaObject
    {
        private static JsonNode s_answers;
        private static readonly Queue<string[]> s_messages = new Queue<string[]>();
        private static string[] s_shareListener = new string[2];

        private readonly string m_className;

        /// <summary>
        /// Unlike Unity, which creates a Java object of this class with these arguments, this stub
        /// ignores args and keeps only the name.
        /// </summary>
        public AndroidJavaObject(string className, params object[] args)
        {
            m_className = className;
        }

        /// <summary>
        /// Unity reads a static Java field of any type. Here only an AndroidJavaObject request
        /// gives a value, a stub named class.field; every other type logs and gives the default.
        /// </summary>
        public FieldType GetStatic<FieldType>(string fieldName)
        {
            if (typeof(FieldType) == typeof(AndroidJavaObject))
            {
                return (FieldType)(object)new AndroidJavaObject(m_className + "." + fieldName);
            }
            Debug.Log("AndroidJavaObject: no static " + m_className + "." + fieldName);
            return default(FieldType);
        }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log("AndroidJavaObject: " + methodName + "(" + string.Join(", ", args) + ")");
            JsonNode answers = Answers;
            string callbacks = (string)answers["callbackObject"];
            switch (methodName)
            {
                case "LoginIAround":
                    Send(callbacks, "LoginIAroundSucessCallBack", answers["loginUserId"].ToString());
                    break;
                case "GetUserDetail":
                    Send(callbacks, "GetIAroundUserDetailSucessCallBack", answers["userDetail"].ToJsonString());
                    break;
                case "GetFriend":
                    Send(callbacks, "GetIAroundFriendSucessCallBack", Page(answers["friends"], null, args[0], args[1]));
                    break;
                case "GetNearUser":
                    Send(callbacks, "GetIAroundGetNearUserSucessCallBack", Page(answers["nearUsers"], null, args[0], args[1]));
                    break;
                case "getNearTopUserList":
                    Send(callbacks, "GetNearTopUserListSucessCallBack", Page(answers["nearTopUsers"], answers["myRank"], args[2], args[3]));
                    break;
                case "InviteUser":
                    Send(callbacks, "InviteUserUserSucessCallBack", answers["invite"].ToJsonString());
                    break;
                case "purchase":
                    Send((string)answers["sdkObject"], "PurchaseFailed", args.Length > 0 ? Convert.ToString(args[0]) : string.Empty);
                    break;
                case "Init":
                    s_shareListener = new[] { Convert.ToString(args[0]), Convert.ToString(args[1]) };
                    break;
                case "ShareSinaWeibo":
                case "ShareTencentWeibo":
                    Send(s_shareListener[0], s_shareListener[1], (string)answers["shareAnswer"]);
                    break;
            }
        }

        /// <summary>
        /// A method name not listed gives default(ReturnType) here, where Unity would call that
        /// Java method.
        /// </summary>
        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            Debug.Log("AndroidJavaObject: " + methodName + "(" + string.Join(", ", args) + ")");
            string key;
            switch (methodName)
            {
                case "GetLoginUserId":
                    key = "loginUserId";
                    break;
                case "GetLoginUserToken":
                    key = "loginUserToken";
                    break;
                case "checkCanInviteToday":
                    key = "canInviteToday";
                    break;
                default:
                    return default(ReturnType);
            }
            return Answers[key].GetValue<ReturnType>();
        }

        /// <summary>
        /// For the engine: at the start of a frame, delivers the answers queued since the last one.
        /// </summary>
        internal static void DeliverMessages()
        {
            int count = s_messages.Count;
            for (int i = 0; i < count; i++)
            {
                string[] message = s_messages.Dequeue();
                GameObject target = GameObject.Find(message[0]) ?? GameObject.Find(message[0] + "(Clone)");
                if (target == null)
                {
                    Debug.Log("AndroidJavaObject: no object " + message[0] + " for " + message[1]);
                    continue;
                }
                target.SendMessage(message[1], message[2]);
            }
        }

        /// <summary>
        /// For Engine.Reset: drops undelivered answers.
        /// </summary>
        internal static void Reset()
        {
            s_messages.Clear();
        }

        private static void Send(string objectName, string methodName, string message)
        {
            s_messages.Enqueue(new[] { objectName, methodName, message });
        }

        /// <summary>
        /// One page (1-based) of a user list, in the shape the social SDK sends.
        /// </summary>
        private static string Page(JsonNode users, JsonNode rank, object pageNo, object pageSize)
        {
            int page = Convert.ToInt32(pageNo);
            int size = Convert.ToInt32(pageSize);
            JsonArray all = users.AsArray();
            JsonObject result = new JsonObject
            {
                ["amount"] = all.Count,
                ["pagesize"] = size,
                ["pageno"] = page,
                ["status"] = "1",
                ["users"] = new JsonArray(all.Skip((page - 1) * size).Take(size).Select(user => user.DeepClone()).ToArray())
            };
            if (rank != null)
            {
                result["rank"] = rank.DeepClone();
            }
            return result.ToJsonString();
        }

        /// <summary>
        /// android.json beside this assembly, else stubs/UnityEngine/android.json above the working directory.
        /// </summary>
        private static JsonNode Answers
        {
            get
            {
                if (s_answers == null)
                {
                    string path = Path.Combine(Path.GetDirectoryName(typeof(AndroidJavaObject).Assembly.Location), "android.json");
                    for (DirectoryInfo dir = new DirectoryInfo(Environment.CurrentDirectory); !File.Exists(path) && dir != null; dir = dir.Parent)
                    {
                        path = Path.Combine(dir.FullName, "stubs", "UnityEngine", "android.json");
                    }
                    s_answers = JsonNode.Parse(File.ReadAllText(path));
                }
                return s_answers;
            }
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
            : base(className)
        {
        }
    }
}
