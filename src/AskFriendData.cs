/// <summary>
/// Request from a friend, holding the friend's name, ID and icon along with the message text.
/// </summary>
public class AskFriendData:PkgDataBase
{

    public string friendName;
    public string content;
    public string IconAdrs;
    public int friendID;
}
