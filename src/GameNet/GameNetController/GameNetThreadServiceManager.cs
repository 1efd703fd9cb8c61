/*
 * Starts background work for numbered server actions and lets only one run at a time. A caller
 * picks an ACTION_ code and up to four string arguments. ThreadStart packs these into a Hashtable,
 * sets a lock flag and hands the table to a new thread. The worker method clears that flag. While
 * the flag is set, further ThreadStart calls are dropped silently and ThreadReturnType_Savety
 * reports SUSPEND. The single instance is created lazily through Instance, and its stored result
 * starts as ERROR_UNKNOW.
 */
using System.Threading;
using UnityEngine;
using System.Collections;
using GameNet.GameNetData;
using Common;

namespace GameNet.GameNetController
{
    public class GameNetThreadServiceManager
    {
        /// <summary>
        /// Action codes passed to ThreadStart and carried to the worker under the "action" key.
        /// </summary>
        public const int ACTION_NONE = 0;
        public const int ACTION_LOGIN = 1;
        public const int ACTION_GET_SERVER_TIME = 2;
        public const int ACTION_CHARGE_STAR = 3;
        public const int ACTION_BUY_LIFE = 4;
        public const int ACTION_BUY_COIN = 5;
        public const int ACTION_CHECK_ORDER = 6;
        public const int ACTION_GAME_BEGIN = 7;
        public const int ACTION_RECIEVE_ACHIEVEMENT_GIFT = 8;
        public const int ACTION_COMPLETE_ACHIEVEMENT = 9;
        public const int ACTION_EXCHANGE_AVATAR = 10;
        public const int ACTION_USE_AVATAR = 11;
        public const int ACTION_CLEAR_MSG = 12;
        public const int ACTION_BUY_AND_USE_ITEM = 13;
        public const int ACTION_UPDATE_PROPERTY = 14;
        public const int ACTION_SEND_MSG = 15;
        public const int ACTION_BUY_AVATAR = 16;
        public const int ACTION_GAME_OVER = 17;
        public const int ACTION_BUY_ITEM = 18;
        public const int ACTION_RECIEVE_MSG = 19;
        public const int ACTION_SEND_LIFE = 20;
        public const int ACTION_LOAD_RECIEVE_LIFE_LIST = 21;
        public const int ACTION_RECIEVE_LIFE = 22;
        public const int ACTION_LOAD_I_HAVE_SEND_PLAYER_LIST = 23;
        public const int ACTION_LOGIN_GATE_SERVER = 24;
        public const int ACTION_GET_GATE_SERVER_FRIEND_LIST = 25;
        public const int ACTION_GET_GATE_SERVER_WORLD_RANK_PLAYER_LIST = 26;
        public const int ACTION_UPDATE_MY_HIGH_SCORE = 27;
        public const int ACTION_UPGRADE_PROPERTY = 28;
        public const int ACTION_FINISH_TASK = 29;
        public const int ACTION_USE_PET = 30;

        private static GameNetThreadServiceManager m_instance;

        GameNetThreadServiceManager()
        {
            ThreadReturnRetType = RET_TYPE.ERROR_UNKNOW;
        }

        /// <summary>
        /// Creates the shared instance on the first read and returns that same instance on every
        /// later read.
        /// </summary>
        public static GameNetThreadServiceManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new GameNetThreadServiceManager();
                }
                return m_instance;
            }
        }

        private RET_TYPE ThreadReturnRetType;
        /// <summary>
        /// Reports SUSPEND while a started thread has not yet cleared the lock; otherwise it
        /// returns the stored result.
        /// </summary>
        public RET_TYPE ThreadReturnType_Savety
        {
            get
            {
                if (IsThreadLocked)
                {
                    return RET_TYPE.SUSPEND;
                }
                return ThreadReturnRetType;
            }
        }

        private bool IsThreadLocked;
        public float TimeWaitFor = 0.5f;

        /// <summary>
        /// Forwards its arguments unchanged to ThreadStart and adds no behavior of its own.
        /// </summary>
        public void ThreadStartWithLoading(int action, string value1 = null, string value2 = null, string value3 = null, string value4 = null)
        {
            ThreadStart(action, value1, value2, value3, value4);
        }

        public void ThreadStart(int action, string value1 = null, string value2 = null, string value3 = null, string value4 = null)
        {
            CommonTrace.Log("===>ThreadStart:" + action);
            // A call made while a thread is still running is ignored: no parameters are queued and
            // no thread starts.
            if (IsThreadLocked == false)
            {
                // Nulls become empty strings, so the worker always finds a string under each of
                // the four value keys.
                if (value1 == null) value1 = string.Empty;
                if (value2 == null) value2 = string.Empty;
                if (value3 == null) value3 = string.Empty;
                if (value4 == null) value4 = string.Empty;
                Hashtable paramentHash = new Hashtable();
                
                paramentHash.Add("action", action);
                paramentHash.Add("value1", value1);
                paramentHash.Add("value2", value2);
                paramentHash.Add("value3", value3);
                paramentHash.Add("value4", value4);
                // The flag is set before the thread starts, so a second call that arrives
                // immediately afterwards is already rejected.
                IsThreadLocked = true;
                Thread mThread = new Thread(Thread);
                mThread.Start(paramentHash);
            }
        }

        /// <summary>
        /// Thread entry point; it receives the Hashtable built in ThreadStart as obj and clears the
        /// lock, which lets the next ThreadStart call through.
        /// </summary>
        void Thread(object obj)
        {
            IsThreadLocked = false;
        }
    }
}
