/*
 * Plain classes whose fields mirror the JSON of a social service's replies: user detail, friend
 * list, nearby ranking and invitation. Their fields can be filled by name from that text. Most
 * values, including counts and coordinates, are typed as strings and need parsing before use.
 */
using System.Collections.Generic;

public class UserDetail
{
    public int status;
    public Basic basic;
    public User user;
}

public class Basic
{
    public string love;
    public string occupation;
    public string appearance;
    public string fansnum;
    public string address;
    public string relation;
    public string horoscope;
    public string salary;
    public string hobbies;
    public string purpose;
    public string blood;
    public string visitnum;

}

public class User
{
    public string vip;
    public string icon;
    public string isonline;
    public string nickname;
    public string age;
    public string userid;
    public string gender;
    public string lng;
    public string notes;
    public string lastonlinetime;
    public string selftext;
    public string lat;
    public string weibo;
    public string forbid;
}

/// <summary>
/// One page of a friend list: the amount, page size and page number, plus the users on that page.
/// </summary>
public class Friends
{
    public int amount;
    public int pagesize;
    public List<Friend> users;
    public int pageno;
    public string status;
}

public class Friend
{
    public string relation;
    public string score;
    public User user;
    public string distance;
    public string inviteflag;
}

/// <summary>
/// Like Friends, but it also carries a rank, and each entry is a Rank.
/// </summary>
public class RankList_near
{
    public int amount;
    public int pagesize;
    public int rank;
    public List<Rank> users;
    public int pageno;
    public string status;
}

public class Rank
{
    public int rank;
    public string distance;
    /// <summary>
    /// Name and value pairs, both stored as strings.
    /// </summary>
    public List<Score> scores;
    public string selftext;
    public User user;
}

public class Score
{
    public string value;
    public string name;
}

public class InvitationResult
{
    public string status;
    public string leftcount;
    public string goldnum;
}
