/*
 * Data shapes exchanged with the game server: login results, player and friend info, messages,
 * rankings, achievements and props. Many numeric values, such as levels, counts and the player's
 * high score, are strings here. The login reply uses ints, so the same value may need parsing in
 * one shape and not in another.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace GameNet.GameNetData
{
    public class PhysicalValueStruct
    {
        public string PointNum;
    }

    public class IDAndPassWordStruct
    {
        public string ID;
        public string PassWord;
    }

    public class StarPointStruct
    {
        public string Num;
    }

    public class GamePointStruct
    {
        public string Num;
    }

    /// <summary>
    /// Prop state with ID, level and owned count, all as strings; LoginStruct carries a list of
    /// these.
    /// </summary>
    public class PropStruct
    {
        public string PropID;
        public string Level;
        public string OwnedNum;
    }
    /// <summary>
    /// Achievement progress; HasTake is a string flag and MyType holds the ACHIEVEMENT_TYPE.
    /// </summary>
    public class AchievementStruct
    {
        public string ID;
        public string Name;
        public int CompleteCount;
        public string Contents;
        public string HasTake;
        public ACHIEVEMENT_TYPE MyType;
    }



    /// <summary>
    /// Session and profile data for the logged-in player, including the session ID and key strings.
    /// </summary>
    public class PlayerInfoStruct
    {
        public string UserID;
        public string UinID;
        public string SecssionID;
        public string LastGameTime;
        public string CurrentTime;
        public string Name;
        public string HighScore ;
        public string Cur_avatar;
        public string Key;
    }

    public class PlayerAppearanceStruct
    {
        public string ID;
    }

    /// <summary>
    /// Friend entry with life-sending flags for both directions and a world rank.
    /// </summary>
    public class FriendInfoStruct
    {
        public string ID;
        public string NickName;
        public int AvatarID;
        public int BestRecordLevel;
        public bool HasSendLifeToMe;
        public bool IHaveGotHisSend;
        public bool IsIHaveSend;
        public int WordRank;
    }

    public class WorldPlayerInfoStruct
    {
        public string UID;
        public string NickName;
        public int Score;
    }

    public class MessageStruct
    {
        public string ID;
        public string FromPlayerID;
        public string FromPlayerName;
        public string SendTime;
        public string Title;
        public string Content;
        public string IsRead;
    }

    /// <summary>
    /// The list starts empty rather than null, so entries can be added to it immediately.
    /// </summary>
    public class RankingStruct
    {
        public List<FriendInfoStruct> WorldRanking = new List<FriendInfoStruct>();
    }

    /// <summary>
    /// Login reply: high score, role, owned props and avatars, physical, coin and star counts, and
    /// two time stamps kept as strings.
    /// </summary>
    public class LoginStruct
    {
        public int HighScore;
        public int RoleType;
        public List<PropStruct> Props;
        public List<PlayerAppearanceStruct> Avatars;
        public int PhysicalNum;
        public int CoinNum;
        public int StarNum;
        public string LastPlayTimeStamp;
        public string CurrentTimeStamp;
    }
    /// <summary>
    /// 获得请求时的信息/服务类型
    /// </summary>
    public class NetRETWorks
    {
        /// <summary>
        /// Service and Action name the request, RequestTable holds its parameters and ItemID holds
        /// an item ID.
        /// </summary>
        public string Service;
        public string Action;
        public Hashtable RequestTable;
        public string ItemID;
    }
}
