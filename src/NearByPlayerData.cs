/// <summary>
/// A nearby player with name, icon, score, distance, social ID and an invite flag.
/// </summary>
public class NearByPlayerData:PkgDataBase
{
    public int id;
    public string name;
    public string iconAddr;
    public int score;
    public int distance;
    public string SNSID;
    public string inviteflag;

}
