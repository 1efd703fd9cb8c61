/*
 * The friend ranking list. The player has a row of their own (added when the server list lacks
 * one) carrying the package's best score, so the rank is the player's 1-based place in the list
 * sorted by score.
 */
using System.Collections.Generic;

public class FriendModel : Model
{
    public const string ModelName = "Friend";
    private List<FriendData> m_frdList;

    public FriendModel()
    {
        m_modelName = ModelName;
        m_frdList = new List<FriendData>();
    }

    public List<FriendData> FrdList
    {
        get { return m_frdList; }
    }

    /// <summary>
    /// 玩家排名, 1 for the first place: FrdList[GetRank()] is the row just below the player
    /// </summary>
    public int GetRank()
    {
        int score = ObjectManager.MyPkgModel.Score;
        return m_frdList.FindAll(item => item.FriendID != PlayerSetting.GameID && item.Score > score).Count + 1;
    }

    /// <summary>
    /// 本局超过的好友ID: friends not yet beaten whose score the run's score passes
    /// </summary>
    public List<int> GetFrdsBeatedList()
    {
        List<int> ids = new List<int>();
        int score = ObjectManager.MyLucasModel.Score;
        foreach (FriendData item in m_frdList)
        {
            if (item.FriendID != PlayerSetting.GameID && !item.IsBeated && item.Score < score)
            {
                ids.Add(int.Parse(item.FriendID));
            }
        }
        return ids;
    }

    /// <summary>
    /// 按分数排序, the player's row first among equal scores
    /// </summary>
    public void SortFriendsList()
    {
        FriendData me = m_frdList.Find(item => item.FriendID == PlayerSetting.GameID);
        if (me != null)
        {
            me.Score = ObjectManager.MyPkgModel.Score;
        }
        m_frdList.Sort((x, y) => x.Score != y.Score ? y.Score - x.Score : (x == me ? -1 : (y == me ? 1 : 0)));
        for (int i = 0; i < m_frdList.Count; i++)
        {
            m_frdList[i].SortName = i.ToString("D7");
        }
    }

    public void UpdateFriendsList(List<FriendData> friends)
    {
        m_frdList = friends;
        if (!m_frdList.Exists(item => item.FriendID == PlayerSetting.GameID))
        {
            m_frdList.Add(new FriendData()
            {
                Name = PlayerSetting.UserNickName,
                SNSID = PlayerSetting.PlatformID,
                FriendID = PlayerSetting.GameID,
                PictureURL = PlayerSetting.UserURL,
                Score = ObjectManager.MyPkgModel.Score,
            });
        }
    }
}
