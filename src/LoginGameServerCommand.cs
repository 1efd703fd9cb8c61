/*
 * Logs in to the game server (InitService/loginGame) once the gate login has succeeded.
 */
public class LoginGameServerCommand : Command
{
    public void Excute()
    {
        ServiceManager.Instance.Request(ServiceManager.Instance._InitService.LoginAction);
    }
}
