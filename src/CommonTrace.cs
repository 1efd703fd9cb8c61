/*
 * The game's trace log (namespace Common): writes to the engine log.
 */
using UnityEngine;

namespace Common
{
    /// <summary>
    /// 日志输出
    /// </summary>
    public class CommonTrace
    {
        public static void Log(object message)
        {
            Debug.Log(message);
        }
    }
}
