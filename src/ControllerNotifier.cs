/*
 * Wraps NotifyManager so that an object can later drop every handler it registered. Each add or
 * remove goes to the global hub and is mirrored in this instance's own map from event name to
 * combined delegate. The finalizer, whose timing is up to the garbage collector, walks that map
 * and removes each stored delegate from the hub. RaiseEvent only forwards to the hub.
 */
using System.Collections.Generic;

/// <summary>
/// 记录自己注册过的事件，析构时统一注销
/// </summary>
public class ControllerNotifier
{
    private Dictionary<string, NotifyManager.StandardDelegate> m_eventMap = new Dictionary<string, NotifyManager.StandardDelegate>();

    public void AddEventHandler(string eventName, NotifyManager.StandardDelegate d)
    {
        NotifyManager.AddEventHandler(eventName, d);
        if (!m_eventMap.ContainsKey(eventName))
        {
            m_eventMap[eventName] = d;
        }
        else
        {
            m_eventMap[eventName] += d;
        }
    }

    public void RemoveEventHandler(string eventName, NotifyManager.StandardDelegate d)
    {
        NotifyManager.RemoveEventHandler(eventName, d);
        if (m_eventMap.ContainsKey(eventName))
        {
            m_eventMap[eventName] -= d;
        }
    }

    public void RaiseEvent(string eventName, NotifyArgs e)
    {
        NotifyManager.RaiseEvent(eventName, e);
    }

    ~ControllerNotifier()
    {
        foreach (KeyValuePair<string, NotifyManager.StandardDelegate> pair in m_eventMap)
        {
            NotifyManager.RemoveEventHandler(pair.Key, pair.Value);
        }
        m_eventMap.Clear();
    }
}
