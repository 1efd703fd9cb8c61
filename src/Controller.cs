/// <summary>
/// 控制器基类，构造时注册事件
/// </summary>
public abstract class Controller : ControllerNotifier
{
    protected abstract void RegisterEventHandler();

    public Controller()
    {
        // Runs before the subclass constructor body, so fields assigned there are still unset.
        RegisterEventHandler();
    }
}
