/*
 * Keeps one static map from event name to a multicast StandardDelegate, shared by the whole
 * program. Adding combines a handler onto that name's delegate, removing subtracts it, and raising
 * calls every handler in the order added. Raising a name with no handlers does nothing. Removing
 * the last handler leaves the key with a null value, so HasEvent still returns true for it.
 */
using System.Collections.Generic;

/// <summary>
/// 全局事件的注册、注销与派发
/// </summary>
public class NotifyManager
{
    public delegate void StandardDelegate(NotifyArgs e);

    private static Dictionary<string, StandardDelegate> m_eventMap = new Dictionary<string, StandardDelegate>();

    public static void AddEventHandler(string eventName, StandardDelegate handler)
    {
        if (!m_eventMap.ContainsKey(eventName))
        {
            m_eventMap[eventName] = handler;
        }
        else
        {
            m_eventMap[eventName] += handler;
        }
    }

    public static void RemoveEventHandler(string eventName, StandardDelegate handler)
    {
        if (m_eventMap.ContainsKey(eventName) && m_eventMap[eventName] != null)
        {
            m_eventMap[eventName] -= handler;
        }
    }

    public static void RaiseEvent(string eventName, NotifyArgs e)
    {
        if (m_eventMap.ContainsKey(eventName) && m_eventMap[eventName] != null)
        {
            m_eventMap[eventName](e);
        }
    }

    public static bool HasEvent(string eventName)
    {
        return m_eventMap.ContainsKey(eventName);
    }
}
