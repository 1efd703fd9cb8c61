/*
 * The game server stand-in's one player: everything the server keeps for that player (purse,
 * energy, pets, avatars, skills, boosts, shop lists, friends, mails, tasks, ...), loaded from
 * player.json. Field names map to snake_case keys in that file (Coin -> "coin", LastTime -> "last_time").
 * What the game's own tables in src/Resources hold (boost prices, prizes, ...) is read from them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace GameServer
{
    /// <summary>
    /// An owned thing: a pet (Id, Level), an egg or boost (Id, Num), a skill (Id, Level).
    /// </summary>
    public class Item
    {
        public int Id;
        public int Num;
        public int Level;
    }

    /// <summary>
    /// A row of a shop list: what it gives (Num), what it costs (Price), the level it needs
    /// (avatars) or the maximum level (skills), and the pets an egg may hatch.
    /// </summary>
    public class Goods
    {
        public int Id;
        public int Num;
        public int Price;
        public int Level;
        public List<int> Pets = new List<int>();
    }

    /// <summary>
    /// The four shop lists that loginGame announces.
    /// </summary>
    public class ShopLists
    {
        public List<Goods> Energy = new List<Goods>();
        public List<Goods> Diamond = new List<Goods>();
        public List<Goods> Coin = new List<Goods>();
        public List<Goods> Cream = new List<Goods>();
    }

    public class Friend
    {
        public string UserId;
        public string SnsUid;
        /// <summary>null: the client picks a random name.</summary>
        public string Nickname;
        public int Score;
        public int Exp;
        public int MaxLevel;
        public int CurPet;
        public int CurPetGrade;
        public int CurAvatar;
        public string Img;
        /// <summary>0: the player has beaten this friend.</summary>
        public int Activated = 1;
        /// <summary>Unix time when the player's send-life cooldown for this friend ends.</summary>
        public long SendEnd;
        /// <summary>The friend has sent the player a life not yet taken.</summary>
        public bool SentToMe;
        /// <summary>The player asked this friend for energy today.</summary>
        public bool Asked;
    }

    /// <summary>
    /// A mail (MessageBoxType: 0 energy gift, 1 asked for energy, 3 coins, 4 diamonds, 5 cream,
    /// 6 energy, 7 egg). A mail is known by sender and send time; an egg mail hatches PetId.
    /// </summary>
    public class Mail
    {
        public int Type;
        public int SenderId;
        public string SenderName;
        public string Icon;
        public long SendTime;
        public string Content;
        public int Num;
        public int PetId;
    }

    public class Msg
    {
        public string Content;
        public string FromId;
        public string Created;
        public string IsRead;
    }

    public class NearBy
    {
        public string Name;
        public string Img;
        public int Score;
        public int Distance;
    }

    /// <summary>
    /// The daily challenge: current stage and today's progress in what the day's row counts.
    /// </summary>
    public class Challenge
    {
        public int Stage;
        public int Num;
    }

    /// <summary>
    /// A row of the challenge table: its weekday (1 Monday .. 7 Sunday), what it counts (Score, Coin,
    /// Level) and each stage's condition and prize (diamonds).
    /// </summary>
    public class ChallengeRow
    {
        public int Week;
        public string TaskType;
        public List<int> Condition = new List<int>();
        public List<int> PrizeCount = new List<int>();
    }

    public class PlayerState
    {
        public const int MaxEnergy = 5;
        public const int EnergySeconds = 600;
        public const int SendLifeSeconds = 7200;

        #region Player
        public string UserId;
        public string SnsUid;
        public string Nickname;
        public int Gender;
        public int Coin;
        public int Diamond;
        public int Cream;
        public int Energy;
        /// <summary>Unix time from which energy regains one point every 600 s while below 5.</summary>
        public long LastTime;
        public int Exp;
        public int Score;
        public int MaxLevel;
        public int LoginDay;
        public int GetCoins;
        public int FeverTimes;
        public int Clear;
        public bool Guide;
        public int CurPet;
        public int CurAvatar;
        public string NoticeInfo = string.Empty;
        /// <summary>A blocked account: loginGame refuses it.</summary>
        public bool Blocked;
        /// <summary>keepLive calls received.</summary>
        public int KeepLives;
        #endregion

        #region Owned things
        public List<Item> Pets = new List<Item>();
        public List<Item> Eggs = new List<Item>();
        public List<int> Avatars = new List<int>();
        public List<Item> Skills = new List<Item>();
        public List<Item> Boosts = new List<Item>();
        #endregion

        #region Prices and tables
        public ShopLists Shop = new ShopLists();
        /// <summary>Avatars for coins: Price, Level = level needed.</summary>
        public List<Goods> AvatarShop = new List<Goods>();
        /// <summary>Boost entry coins paid by playGame (Price), from BoostItemConfigDataBase.</summary>
        public List<Goods> BoostShop = new List<Goods>();
        /// <summary>Skills: Price = coins per level, Level = max level.</summary>
        public List<Goods> SkillShop = new List<Goods>();
        /// <summary>Eggs: Price in cream, Pets = what they hatch.</summary>
        public List<Goods> EggShop = new List<Goods>();
        /// <summary>Cream to raise a pet from level i+1 to i+2.</summary>
        public List<int> PetUpgradeCream = new List<int>();
        /// <summary>Achievement id to its diamonds, from AchiConfigDataBase.</summary>
        public Dictionary<string, int> AchievePrize = new Dictionary<string, int>();
        /// <summary>Daily task id to its reward coins, from TaskConfigDataBase.</summary>
        public Dictionary<string, int> TaskReward = new Dictionary<string, int>();
        /// <summary>Coins of the login prize for login days 1..7.</summary>
        public List<int> LoginPrize = new List<int>();
        /// <summary>Exp needed for each level (the client derives level the same way).</summary>
        public List<int> LevelExp = new List<int>();
        /// <summary>The daily challenge of each weekday, from ChallengeTaskConfigDataBase.</summary>
        public List<ChallengeRow> ChallengeTable = new List<ChallengeRow>();
        #endregion

        #region Social and progress
        public List<Friend> Friends = new List<Friend>();
        public List<Mail> Mails = new List<Mail>();
        public List<Msg> Messages = new List<Msg>();
        public List<NearBy> NearBy = new List<NearBy>();
        /// <summary>Daily task id to status (0 unfinished, 1 finished).</summary>
        public Dictionary<string, int> Tasks = new Dictionary<string, int>();
        /// <summary>Achievement id to status (0 not achieved, 1 achieved, 2 collected).</summary>
        public Dictionary<string, int> Achieve = new Dictionary<string, int>();
        public Challenge Challenge = new Challenge();
        #endregion

        #region Daily counters
        /// <summary>Unix day the daily counters belong to (0: none yet).</summary>
        public long Day;
        public int AskCount;
        public int GotCount;
        public bool LoginPrizeTaken;
        public bool TaskPrizeTaken;
        #endregion

        private static readonly JsonSerializerSettings s_settings = new JsonSerializerSettings
        {
            ContractResolver = new DefaultContractResolver { NamingStrategy = new SnakeCaseNamingStrategy() },
            ObjectCreationHandling = ObjectCreationHandling.Replace
        };

        /// <summary>
        /// The player from the file at path, with the boost prices, prizes, task rewards and challenges of the game's own tables.
        /// </summary>
        public static PlayerState Load(string path)
        {
            PlayerState player = JsonConvert.DeserializeObject<PlayerState>(File.ReadAllText(path), s_settings);
            player.BoostShop = Table("BoostItemConfigDataBase").ToObject<List<Goods>>();
            player.AchievePrize = Table("AchiConfigDataBase").ToDictionary(r => (string)r["ID"], r => (int)r["Reward"]);
            player.TaskReward = Table("TaskConfigDataBase").ToDictionary(r => (string)r["ID"], r => (int)r["Reward"]);
            player.ChallengeTable = Table("ChallengeTaskConfigDataBase").ToObject<List<ChallengeRow>>();
            return player;
        }

        /// <summary>
        /// The rows of a table of the game (src/Resources/name.json, found as the engine stand-in finds it).
        /// </summary>
        private static JArray Table(string name)
        {
            string path = Server.FindFile("Resources", Path.Combine("src", "Resources"), name + ".json");
            return (JArray)JObject.Parse(File.ReadAllText(path))["_dataTable"];
        }

        /// <summary>
        /// Level derived from total exp, counted from 1 as the client's PackageModel.Level is.
        /// </summary>
        public int Level
        {
            get
            {
                int level = 0;
                int exp = Exp;
                while (LevelExp.Count > 0 && exp >= LevelExp[Math.Min(level, LevelExp.Count - 1)])
                {
                    exp -= LevelExp[Math.Min(level, LevelExp.Count - 1)];
                    level++;
                }
                return level + 1;
            }
        }

        /// <summary>
        /// Regains energy for the real time passed since LastTime, and starts a new day's counters.
        /// </summary>
        public void Advance(long now)
        {
            if (Energy < MaxEnergy && now - LastTime >= EnergySeconds)
            {
                long n = (now - LastTime) / EnergySeconds;
                Energy = (int)Math.Min(MaxEnergy, Energy + n);
                LastTime += n * EnergySeconds;
            }
            long today = now / 86400;
            if (Day != today)
            {
                if (Day != 0)
                {
                    LoginDay = LoginDay % 7 + 1;
                    Challenge = new Challenge();
                }
                Day = today;
                AskCount = 0;
                GotCount = 0;
                LoginPrizeTaken = false;
                TaskPrizeTaken = false;
                Friends.ForEach(f => f.Asked = false);
            }
        }

        /// <summary>
        /// Takes energy; the regain clock starts when it drops below full.
        /// </summary>
        public void SpendEnergy(int n, long now)
        {
            if (Energy >= MaxEnergy)
            {
                LastTime = now;
            }
            Energy -= n;
        }

        public Item Find(List<Item> list, int id)
        {
            return list.Find(i => i.Id == id);
        }

        public Friend FindFriend(string id)
        {
            return Friends.Find(f => f.UserId == id || f.SnsUid == id);
        }
    }
}
