/*
 * Base of Service, Command and Model: registers handlers on and raises events through the global
 * NotifyManager hub, as ControllerNotifier does.
 */

/// <summary>
/// 非界面对象的事件注册与派发
/// </summary>
public class Notifier
{
    public void AddEventHandler(string eventName, NotifyManager.StandardDelegate d)
    {
        NotifyManager.AddEventHandler(eventName, d);
    }

    public void RaiseEvent(string eventName, NotifyArgs e)
    {
        NotifyManager.RaiseEvent(eventName, e);
    }
}
