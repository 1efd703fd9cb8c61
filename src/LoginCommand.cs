/*
 * Starts the login chain: the social SDK login, whose success callback (ActionLoginIAroundSucess,
 * raised by AndroidCallBackManager with the user id kept in Galobaldata) sends the gate login
 * (SNSService.LoginGateServerAction). A failed gate login calls Login again.
 */
public class LoginCommand : Command
{
    public void Login()
    {
        string eventName = NotifyEventTypes.ActionLoginIAroundSucess.ToString();
        NotifyManager.RemoveEventHandler(eventName, SdkLoginSucessHandle);
        NotifyManager.AddEventHandler(eventName, SdkLoginSucessHandle);
        AndroidNet_IAroundApi.Instance.LoginIAround();
    }

    private static void SdkLoginSucessHandle(NotifyArgs e)
    {
        ServiceManager.Instance.Request(ServiceManager.Instance._SNSService.LoginGateServerAction, Galobaldata.Instance.Userid);
    }
}
