/*
 * Base of Director and View: a MonoBehaviour that registers handlers on and raises events through
 * NotifyManager. Handlers stay registered while the object is inactive (views hide themselves and
 * wait for later events); each one is removed when the object is destroyed, so a view of an
 * unloaded scene no longer answers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 界面对象的事件注册与派发，销毁时统一注销
/// </summary>
public class ViewNotifier : MonoBehaviour
{
    private List<Action> m_removers;

    public void AddEventHandler(string eventName, NotifyManager.StandardDelegate d)
    {
        NotifyManager.AddEventHandler(eventName, d);
        AddRemover(() => NotifyManager.RemoveEventHandler(eventName, d));
    }

    public void RemoveEventHandler(string eventName, NotifyManager.StandardDelegate d)
    {
        NotifyManager.RemoveEventHandler(eventName, d);
    }

    public void RaiseEvent(string eventName, NotifyArgs e)
    {
        NotifyManager.RaiseEvent(eventName, e);
    }

    /// <summary>
    /// Keeps an undo step that runs when this object is destroyed.
    /// </summary>
    protected void AddRemover(Action remover)
    {
        if (m_removers == null)
        {
            m_removers = new List<Action>();
        }
        m_removers.Add(remover);
    }

    protected virtual void OnDestroy()
    {
        if (m_removers != null)
        {
            foreach (Action remover in m_removers)
            {
                remover();
            }
            m_removers.Clear();
        }
    }
}
