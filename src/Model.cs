/*
 * Base of the data models: a Notifier with a name and, per property name, the handlers that views
 * bound to this model instance. Refresh calls the handlers bound to that property of this model only.
 */
using System.Collections.Generic;

/// <summary>
/// 数据模型基类
/// </summary>
public class Model : Notifier
{
    protected string m_modelName;

    private Dictionary<string, NotifyManager.StandardDelegate> m_bindings = new Dictionary<string, NotifyManager.StandardDelegate>();

    /// <summary>
    /// 通知绑定该属性的界面
    /// </summary>
    protected void Refresh(string propertyName, NotifyArgs e)
    {
        NotifyManager.StandardDelegate handlers;
        if (m_bindings.TryGetValue(propertyName, out handlers) && handlers != null)
        {
            handlers(e);
        }
    }

    internal void Bind(string propertyName, NotifyManager.StandardDelegate handler)
    {
        NotifyManager.StandardDelegate handlers;
        m_bindings.TryGetValue(propertyName, out handlers);
        m_bindings[propertyName] = handlers + handler;
    }

    internal void Unbind(string propertyName, NotifyManager.StandardDelegate handler)
    {
        NotifyManager.StandardDelegate handlers;
        if (m_bindings.TryGetValue(propertyName, out handlers))
        {
            m_bindings[propertyName] = handlers - handler;
        }
    }
}
