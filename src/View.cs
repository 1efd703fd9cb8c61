/*
 * Base of the game's screens: a ViewNotifier that can bind a handler to one property of a Model,
 * so that the model's Refresh of that property name calls it.
 */

/// <summary>
/// 界面基类
/// </summary>
public class View : ViewNotifier
{
    protected virtual void RegisterEventHandler()
    {
    }

    /// <summary>
    /// Calls handler whenever model refreshes propertyName; unbound when this view is destroyed.
    /// </summary>
    protected void BindModel<T>(T model, string propertyName, NotifyManager.StandardDelegate handler) where T : Model
    {
        model.Bind(propertyName, handler);
        AddRemover(() => model.Unbind(propertyName, handler));
    }
}
