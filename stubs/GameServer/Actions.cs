/*
 * The game server stand-in's actions: one handler per (service, action) pair the client calls,
 * each changing the player's state as its name says and answering the fields the client reads.
 * A refusal answers the ret code that the client's ErrorType maps to that case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    /// <summary>
    /// Keeps one shared PlayerState and answers each request by name. Dispatch first stores the
    /// current Unix time in m_now and advances the player to it, then looks up the handler by
    /// "service/action", ignoring case; an unknown pair answers ret 100. Handlers read positional
    /// arguments keyed "0", "1" and so on through Arg and IntArg, where a missing or non-numeric
    /// value reads as empty text or 0. Most handlers work out a refusal code first and change
    /// nothing when it is non-zero; otherwise they change the player and reply through Ok, which
    /// sets ret 0 and adds alternating name/value pairs. playGame opens a run that gameOver needs
    /// and closes, and finishTask records the task that gameOver's task prize looks up.
    /// </summary>
    internal class Actions
    {
        #region ret codes (the client's ErrorType)
        private const int ERROR_SYSTEM = 100;
        private const int ERROR_ACCOUNT_BLOCKED = 104;
        private const int ERROR_USER_PARAMS_ERROR = 901;
        private const int ERROR_USER = 1000;
        private const int ERROR_GAME_LIVE = 1001;
        private const int ERROR_GAME_PLAY_GAME_FIELD = 1002;
        private const int ERROR_GAME_BUY_ITEM_FIELD = 1003;
        private const int ERROR_GAME_UPGRADE_PROPERTY_LEVEL = 1004;
        private const int ERROR_GAME_UPGRADE_PROPERTY_COIN = 1005;
        private const int ERROR_GAME_USE_AVARTAR_NOT_EXIST = 1009;
        private const int ERROR_GAME_BUY_AND_USE_ITEM_COIN = 1010;
        private const int ERROR_GAME_BUY_ITEM_CAN_NOT_BUY = 1011;
        private const int ERROR_GAME_BUY_AND_USE_CAN_NOT = 1012;
        private const int ERROR_GAME_ITEM_NOT_EXIST = 1013;
        private const int ERROR_GAME_PLAY_GAEM_NOT_ENOUGHT_COIN = 1015;
        private const int ERROR_GAME_BUY_LIFE_NOT_ENOUGHT_STAR = 1016;
        private const int ERROR_GAME_BUY_COIN_NOT_EXIST = 1018;
        private const int ERROR_GAME_LIFE_HAD_SEND = 1022;
        private const int ERROR_ORDER_CHECK_NOT_EXIST = 2001;
        private const int ERROR_GAME_CANNOT_RECEIVE_LIFE = 1026;
        private const int ERROR_GAME_RECEIVE_LIFE_0_IS_FULL = 1027;
        private const int ERROR_GAME_RECEIVE_LIFE_2_IS_FULL = 1028;
        private const int MaxReceivedEnergy = 25;
        private const int DailyLifeLimit = 10;
        #endregion

        private readonly PlayerState m_p;
        private readonly Dictionary<string, Func<JObject, JObject>> m_handlers;
        private long m_now;
        /// <summary>A run begun by playGame that no gameOver has ended yet.</summary>
        private bool m_inRun;
        /// <summary>The daily task finished in the current run (null: none).</summary>
        private string m_runTask;

        public Actions(PlayerState player)
        {
            m_p = player;
            m_handlers = new Dictionary<string, Func<JObject, JObject>>(StringComparer.OrdinalIgnoreCase)
            {
                { "SnsService/login", Login },
                { "SnsService/getFriendList", GetFriendList },
                { "SnsService/getWorldRank", p => Ok() },
                { "SnsService/submitScore", SubmitScore },
                { "SnsService/getNearByPerson", GetNearBy },
                { "InitService/loginGame", LoginGame },
                { "InitService/checkVersion", p => Arg(p, 0).Length == 0 ? Fail(ERROR_USER_PARAMS_ERROR) : Ok() },
                { "InitService/getNoticeInfo", p => Ok("notice_info", m_p.NoticeInfo) },
                { "InitService/serverTime", p => Ok("server_time", (int)m_now) },
                { "UserService/getInfo", GetInfo },
                { "UserService/keepLive", p => { m_p.KeepLives++; return Ok(); } },
                { "UserService/getMap", GetMap },
                { "UserService/playGame", PlayGame },
                { "UserService/gameOver", GameOver },
                { "UserService/newGuideEnd", p => { m_p.Guide = false; return Ok(); } },
                { "UserService/usePet", UsePet },
                { "UserService/upgradeProperty", UpgradeSkill },
                { "UserService/buyAndUpgradeProperty", UpgradeSkill },
                { "UserService/updatePet", UpdatePet },
                { "UserService/buyLife", BuyLife },
                { "UserService/buyCoin", BuyCoin },
                { "UserService/buyDiamond", BuyDiamond },
                { "UserService/buyCream", BuyCream },
                { "UserService/buyItem", BuyItem },
                { "UserService/buyAvatar", BuyItem },
                { "UserService/exchangeAvatar", BuyItem },
                { "UserService/buyAndUseItem", BuyEgg },
                { "UserService/useAvatar", UseAvatar },
                { "UserService/chargeStar", p => Ok() },
                { "UserService/checkOrder", p => Fail(ERROR_ORDER_CHECK_NOT_EXIST) },
                { "UserService/finishAchieve", FinishAchieve },
                { "UserService/getAchievePrize", GetAchievePrize },
                { "UserService/finishTask", FinishTask },
                { "UserService/delUnfinishedTask", DelTask },
                { "UserService/getYJTask", p => ChallengeReply() },
                { "UserService/getYJTaskPrize", GetChallengePrize },
                { "UserService/getLoginPrize", GetLoginPrize },
                { "UserService/getLifeNum", p => Ok("ask", m_p.AskCount, "beend", m_p.GotCount) },
                { "UserService/getRequestList", GetRequestList },
                { "UserService/doRequestLife", AskLife },
                { "UserService/sendLife", SendLife },
                { "UserService/reciveLife", ReceiveFriendLife },
                { "UserService/receiveLife", ReceiveMailLife },
                { "UserService/sendLife2", AnswerAsk },
                { "UserService/loadSender", p => IdList(f => f.SendEnd > m_now) },
                { "UserService/loadReciver", p => IdList(f => f.SentToMe) },
                { "UserService/getEmails", GetEmails },
                { "UserService/receiveEmailPrize", ReceiveMail },
                { "UserService/loadMsg", LoadMsg },
                { "UserService/sendMsg", SendMsg },
                { "UserService/clearMsg", p => { m_p.Messages.Clear(); return Ok(); } },
                { "UserService/regain", p => Ok() },
            };
        }

        /// <summary>
        /// Answers one request; an unknown action answers ERROR_SYSTEM.
        /// </summary>
        public JObject Dispatch(string service, string action, JObject param)
        {
            m_now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            m_p.Advance(m_now);
            Func<JObject, JObject> handler;
            if (!m_handlers.TryGetValue(service + "/" + action, out handler))
            {
                return Fail(ERROR_SYSTEM);
            }
            return handler(param);
        }

        #region Helpers
        private static JObject Ok(params object[] pairs)
        {
            JObject reply = new JObject { ["ret"] = 0 };
            for (int i = 0; i + 1 < pairs.Length; i += 2)
            {
                reply[(string)pairs[i]] = pairs[i + 1] as JToken ?? new JValue(pairs[i + 1]);
            }
            return reply;
        }

        private static JObject Fail(int ret)
        {
            return new JObject { ["ret"] = ret };
        }

        /// <summary>
        /// The i-th request value as text (arrays as JSON text).
        /// </summary>
        private static string Arg(JObject p, int i)
        {
            JToken t = p[i.ToString()];
            if (t == null || t.Type == JTokenType.Null)
            {
                return string.Empty;
            }
            return t is JValue ? t.ToString() : t.ToString(Newtonsoft.Json.Formatting.None);
        }

        private static int IntArg(JObject p, int i)
        {
            int value;
            int.TryParse(Arg(p, i), out value);
            return value;
        }

        private static JArray Items(List<Item> list, string field)
        {
            return new JArray(list.Select(i => new JObject { ["id"] = i.Id, [field] = field == "num" ? i.Num : i.Level }));
        }

        private static JArray Ids(List<Goods> list)
        {
            return new JArray(list.Select(g => g.Id));
        }

        private int ScoreFlush()
        {
            // next Monday 00:00 UTC (Unix day 0 was a Thursday)
            long day = m_now / 86400;
            return (int)((day + 7 - (day + 3) % 7) * 86400);
        }

        private Item CurPet()
        {
            return m_p.Find(m_p.Pets, m_p.CurPet);
        }
        #endregion

        #region Login and info
        private JObject Login(JObject p)
        {
            return Ok("user", new JObject { ["sns_uid"] = m_p.SnsUid, ["user_id"] = m_p.UserId, ["nickname"] = m_p.Nickname },
                "sns_session_key", "s" + m_p.SnsUid);
        }

        private JObject LoginGame(JObject p)
        {
            if (m_p.Blocked)
            {
                return Fail(ERROR_ACCOUNT_BLOCKED);
            }
            JObject user = new JObject
            {
                ["diamond"] = m_p.Diamond, ["life"] = m_p.Energy, ["exp"] = m_p.Exp, ["score"] = m_p.Score,
                ["coin"] = m_p.Coin, ["cream"] = m_p.Cream, ["max_level"] = m_p.MaxLevel, ["getCoins"] = m_p.GetCoins,
                ["feverTimes"] = m_p.FeverTimes, ["clear"] = m_p.Clear, ["gender"] = m_p.Gender,
                ["login_day"] = m_p.LoginDay, ["nickname"] = m_p.Nickname, ["cur_pet"] = m_p.CurPet,
                ["cur_avatar"] = m_p.CurAvatar
            };
            JObject shop = new JObject
            {
                ["energy"] = Ids(m_p.Shop.Energy), ["diamond"] = Ids(m_p.Shop.Diamond),
                ["coin"] = Ids(m_p.Shop.Coin), ["cream"] = Ids(m_p.Shop.Cream)
            };
            return Ok("server_time", (int)m_now, "score_flush", ScoreFlush(), "email_num", m_p.Mails.Count,
                "notice_info", m_p.NoticeInfo, "achieve", JObject.FromObject(m_p.Achieve), "task", JObject.FromObject(m_p.Tasks),
                "user", user, "pets", Items(m_p.Pets, "level"), "eggs", Items(m_p.Eggs, "num"),
                "avatars", new JArray(m_p.Avatars), "skills", Items(m_p.Skills, "level"), "boosts", Items(m_p.Boosts, "num"),
                "shop", shop);
        }

        private JObject GetInfo(JObject p)
        {
            long last = m_p.Energy < PlayerState.MaxEnergy ? m_p.LastTime : m_now;
            return Ok("user", new JObject { ["life"] = m_p.Energy, ["server_time"] = (int)m_now, ["last_time"] = (int)last });
        }

        private JObject GetMap(JObject p)
        {
            int tier = Math.Max(1, IntArg(p, 0));
            return Ok("info", new JArray(Enumerable.Range(1, 10).Select(i => tier + i.ToString("D3"))));
        }
        #endregion

        #region Playing
        private JObject PlayGame(JObject p)
        {
            List<int> boosts = new List<int>();
            string text = Arg(p, 0);
            if (text.StartsWith("["))
            {
                boosts.AddRange(JArray.Parse(text).Select(t => int.Parse(t.ToString())));
            }
            int coins = 0;
            foreach (int id in boosts)
            {
                Goods boost = m_p.BoostShop.Find(g => g.Id == id);
                if (boost == null)
                {
                    return Fail(ERROR_GAME_ITEM_NOT_EXIST);
                }
                coins += boost.Price;
            }
            int refuse = m_p.Energy < 1 ? ERROR_GAME_LIVE :
                m_p.Coin < coins ? ERROR_GAME_PLAY_GAEM_NOT_ENOUGHT_COIN : 0;
            if (refuse != 0)
            {
                return Fail(refuse);
            }
            m_p.SpendEnergy(1, m_now);
            m_p.Coin -= coins;
            m_inRun = true;
            m_runTask = null;
            return Ok("coin", coins);
        }

        private JObject GameOver(JObject p)
        {
            if (!m_inRun)
            {
                return Fail(ERROR_GAME_PLAY_GAME_FIELD);
            }
            m_inRun = false;
            int score = IntArg(p, 0);
            int coins = IntArg(p, 1);
            Item pet = CurPet();
            // the extra ×100 the client adds on top (it shows any non-zero extra as "+100%"): a pet above level 1 doubles
            int rate = pet != null && pet.Level > 1 ? 100 : 0;
            m_p.Coin += coins * (100 + rate) / 100;
            m_p.Exp += score / 100 * (100 + rate) / 100;
            m_p.Score = Math.Max(m_p.Score, score);
            m_p.MaxLevel = Math.Max(m_p.MaxLevel, IntArg(p, 2));
            m_p.GetCoins += coins;
            m_p.FeverTimes += IntArg(p, 3);
            m_p.Clear += IntArg(p, 5);
            switch (TodaysChallenge().TaskType)
            {
                case "Score": m_p.Challenge.Num += score; break;
                case "Coin": m_p.Challenge.Num += coins; break;
                case "Level": m_p.Challenge.Num = Math.Max(m_p.Challenge.Num, IntArg(p, 2)); break;
            }
            string beaten = Arg(p, 4);
            if (beaten.StartsWith("["))
            {
                foreach (JToken id in JArray.Parse(beaten))
                {
                    Friend f = m_p.FindFriend(id.ToString());
                    if (f != null)
                    {
                        f.Activated = 0;
                    }
                }
            }
            int taskPrize = 0;
            if (!m_p.TaskPrizeTaken && m_p.Tasks.Count > 0 && m_p.Tasks.Values.All(s => s != 0))
            {
                m_p.TaskPrizeTaken = true;
                taskPrize = 1;
                m_p.Coin += m_p.TaskReward.GetValueOrDefault(m_runTask ?? string.Empty);
            }
            return Ok("exp", rate, "coin", rate, "taskPrize", taskPrize);
        }

        private JObject SubmitScore(JObject p)
        {
            m_p.Score = Math.Max(m_p.Score, IntArg(p, 0));
            return Ok();
        }
        #endregion

        #region Pets, skills, avatars
        private JObject UsePet(JObject p)
        {
            int id = IntArg(p, 0);
            if (m_p.Find(m_p.Pets, id) == null)
            {
                return Fail(ERROR_GAME_ITEM_NOT_EXIST);
            }
            m_p.CurPet = id;
            return Ok();
        }

        private JObject UpdatePet(JObject p)
        {
            Item pet = m_p.Find(m_p.Pets, IntArg(p, 0));
            int refuse = pet == null ? ERROR_GAME_ITEM_NOT_EXIST :
                pet.Level > m_p.PetUpgradeCream.Count ? ERROR_GAME_UPGRADE_PROPERTY_LEVEL : 0;
            if (refuse != 0)
            {
                return Fail(refuse);
            }
            int cost = m_p.PetUpgradeCream[pet.Level - 1];
            if (m_p.Cream < cost)
            {
                return Fail(ERROR_GAME_UPGRADE_PROPERTY_COIN);
            }
            m_p.Cream -= cost;
            pet.Level++;
            return Ok("level", pet.Level);
        }

        private JObject UpgradeSkill(JObject p)
        {
            int id = IntArg(p, 0);
            Item skill = m_p.Find(m_p.Skills, id);
            Goods price = m_p.SkillShop.Find(g => g.Id == id);
            int refuse = skill == null || price == null ? ERROR_GAME_ITEM_NOT_EXIST :
                skill.Level >= price.Level ? ERROR_GAME_UPGRADE_PROPERTY_LEVEL :
                m_p.Coin < price.Price * (skill.Level + 1) ? ERROR_GAME_UPGRADE_PROPERTY_COIN : 0;
            if (refuse != 0)
            {
                return Fail(refuse);
            }
            m_p.Coin -= price.Price * (skill.Level + 1);
            skill.Level++;
            return Ok("level", skill.Level);
        }

        /// <summary>
        /// buyItem / buyAvatar / exchangeAvatar: an avatar (4xxxxxx) or a boost (2xxxxxx) for coins.
        /// </summary>
        private JObject BuyItem(JObject p)
        {
            int id = IntArg(p, 0);
            Goods avatar = m_p.AvatarShop.Find(g => g.Id == id);
            Goods boost = m_p.BoostShop.Find(g => g.Id == id);
            Goods goods = avatar ?? boost;
            int refuse = goods == null ? ERROR_GAME_ITEM_NOT_EXIST :
                avatar != null && m_p.Avatars.Contains(id) ? ERROR_GAME_BUY_ITEM_FIELD :
                avatar != null && m_p.Level < avatar.Level ? ERROR_GAME_BUY_ITEM_CAN_NOT_BUY :
                m_p.Coin < goods.Price ? ERROR_GAME_BUY_AND_USE_ITEM_COIN : 0;
            if (refuse != 0)
            {
                return Fail(refuse);
            }
            m_p.Coin -= goods.Price;
            if (avatar != null)
            {
                m_p.Avatars.Add(id);
            }
            else
            {
                Item owned = m_p.Find(m_p.Boosts, id);
                if (owned == null)
                {
                    m_p.Boosts.Add(owned = new Item { Id = id });
                }
                owned.Num++;
            }
            return Ok();
        }

        private JObject UseAvatar(JObject p)
        {
            int id = IntArg(p, 0);
            if (!m_p.Avatars.Contains(id))
            {
                return Fail(ERROR_GAME_USE_AVARTAR_NOT_EXIST);
            }
            m_p.CurAvatar = id;
            return Ok();
        }

        /// <summary>
        /// buyAndUseItem: buys an egg for cream and hatches it at once.
        /// </summary>
        private JObject BuyEgg(JObject p)
        {
            Goods egg = m_p.EggShop.Find(g => g.Id == IntArg(p, 0));
            int refuse = egg == null ? ERROR_GAME_ITEM_NOT_EXIST :
                m_p.Cream < egg.Price ? ERROR_GAME_BUY_AND_USE_ITEM_COIN :
                egg.Pets.Count == 0 ? ERROR_GAME_BUY_AND_USE_CAN_NOT : 0;
            if (refuse != 0)
            {
                return Fail(refuse);
            }
            m_p.Cream -= egg.Price;
            Item pet = Hatch(egg.Pets);
            return Ok("petid", pet.Id, "level", pet.Level, "cream", m_p.Cream);
        }

        /// <summary>
        /// The first pet of the list the player lacks, now owned at level 1; when all are
        /// owned, the first one gains a level.
        /// </summary>
        private Item Hatch(List<int> pets)
        {
            int id = pets.FirstOrDefault(i => m_p.Find(m_p.Pets, i) == null);
            if (id == 0)
            {
                Item owned = m_p.Find(m_p.Pets, pets[0]);
                owned.Level = Math.Min(owned.Level + 1, m_p.PetUpgradeCream.Count + 1);
                return owned;
            }
            Item pet = new Item { Id = id, Level = 1 };
            m_p.Pets.Add(pet);
            return pet;
        }
        #endregion

        #region Shops
        /// <summary>
        /// Takes the goods' price in diamonds; answers the refusal (notExist for no goods, too few diamonds), or 0 when paid.
        /// </summary>
        private int PayDiamonds(Goods goods, int notExist)
        {
            int refuse = goods == null ? notExist :
                m_p.Diamond < goods.Price ? ERROR_GAME_BUY_LIFE_NOT_ENOUGHT_STAR : 0;
            if (refuse == 0)
            {
                m_p.Diamond -= goods.Price;
            }
            return refuse;
        }

        private JObject BuyLife(JObject p)
        {
            Goods goods = m_p.Shop.Energy.Find(g => g.Num == IntArg(p, 0));
            int refuse = PayDiamonds(goods, ERROR_GAME_ITEM_NOT_EXIST);
            if (refuse != 0)
            {
                return Fail(refuse);
            }
            m_p.Energy += goods.Num;
            return Ok();
        }

        private JObject BuyCoin(JObject p)
        {
            int index = IntArg(p, 0);
            Goods goods = index >= 0 && index < m_p.Shop.Coin.Count ? m_p.Shop.Coin[index] : null;
            int refuse = PayDiamonds(goods, ERROR_GAME_BUY_COIN_NOT_EXIST);
            if (refuse != 0)
            {
                return Fail(refuse);
            }
            m_p.Coin += goods.Num;
            return Ok();
        }

        private JObject BuyDiamond(JObject p)
        {
            Goods goods = m_p.Shop.Diamond.Find(g => g.Id == IntArg(p, 0));
            if (goods == null)
            {
                return Fail(ERROR_GAME_ITEM_NOT_EXIST);
            }
            m_p.Diamond += goods.Num;
            return Ok();
        }

        private JObject BuyCream(JObject p)
        {
            Goods goods = m_p.Shop.Cream.Find(g => g.Id == IntArg(p, 0));
            int refuse = PayDiamonds(goods, ERROR_GAME_ITEM_NOT_EXIST);
            if (refuse != 0)
            {
                return Fail(refuse);
            }
            m_p.Cream += goods.Num;
            return Ok("cream", goods.Num);
        }
        #endregion

        #region Tasks, achievements, prizes
        private JObject FinishAchieve(JObject p)
        {
            string id = Arg(p, 0);
            if (!m_p.Achieve.ContainsKey(id))
            {
                return Fail(ERROR_GAME_ITEM_NOT_EXIST);
            }
            m_p.Achieve[id] = Math.Max(1, m_p.Achieve[id]);
            return Ok();
        }

        private JObject GetAchievePrize(JObject p)
        {
            string id = Arg(p, 0);
            int state;
            int refuse = !m_p.Achieve.TryGetValue(id, out state) ? ERROR_GAME_ITEM_NOT_EXIST :
                state != 1 ? ERROR_USER : 0;
            if (refuse != 0)
            {
                return Fail(refuse);
            }
            m_p.Achieve[id] = 2;
            int prize;
            m_p.AchievePrize.TryGetValue(id, out prize);
            m_p.Diamond += prize;
            return Ok();
        }

        private JObject FinishTask(JObject p)
        {
            string id = Arg(p, 0);
            if (!m_p.Tasks.ContainsKey(id))
            {
                return Fail(ERROR_GAME_ITEM_NOT_EXIST);
            }
            m_p.Tasks[id] = 1;
            m_runTask = id;
            return Ok();
        }

        private JObject DelTask(JObject p)
        {
            string id = Arg(p, 0);
            int state;
            if (!m_p.Tasks.TryGetValue(id, out state) || state != 0)
            {
                return Fail(ERROR_GAME_ITEM_NOT_EXIST);
            }
            m_p.Tasks.Remove(id);
            return Ok();
        }

        /// <summary>
        /// The day's row of the challenge table, chosen as the client does: the weekday of the server time in local time.
        /// </summary>
        private ChallengeRow TodaysChallenge()
        {
            int week = ((int)DateTimeOffset.FromUnixTimeSeconds(m_now).ToLocalTime().DayOfWeek + 6) % 7 + 1;
            return m_p.ChallengeTable.Find(r => r.Week == week);
        }

        private JObject ChallengeReply()
        {
            Challenge c = m_p.Challenge;
            List<int> prizes = TodaysChallenge().PrizeCount;
            int prize = c.Stage < prizes.Count ? prizes[c.Stage] : 0;
            return Ok("server_time", (int)m_now, "status", c.Stage, "prize", prize, "num", c.Num);
        }

        private JObject GetChallengePrize(JObject p)
        {
            Challenge c = m_p.Challenge;
            ChallengeRow row = TodaysChallenge();
            if (c.Stage >= row.Condition.Count || c.Num < row.Condition[c.Stage])
            {
                return Fail(ERROR_USER);
            }
            m_p.Diamond += row.PrizeCount[c.Stage];
            c.Stage++;
            return ChallengeReply();
        }

        private JObject GetLoginPrize(JObject p)
        {
            if (m_p.LoginPrizeTaken)
            {
                return Fail(ERROR_USER);
            }
            m_p.LoginPrizeTaken = true;
            int day = Math.Min(Math.Max(m_p.LoginDay, 1), m_p.LoginPrize.Count);
            m_p.Coin += m_p.LoginPrize[day - 1];
            return Ok();
        }
        #endregion

        #region Friends and energy gifts
        private JObject GetFriendList(JObject p)
        {
            JArray friends = new JArray();
            foreach (Friend f in m_p.Friends)
            {
                bool cooling = f.SendEnd > m_now;
                JObject row = new JObject
                {
                    ["user_id"] = f.UserId, ["sns_uid"] = f.SnsUid, ["cur_pet"] = f.CurPet, ["exp"] = f.Exp,
                    ["cur_pet_grade"] = f.CurPetGrade, ["cur_avatar"] = f.CurAvatar, ["nickname"] = f.Nickname,
                    ["score"] = f.Score, ["img"] = f.Img, ["activated"] = f.Activated, ["max_level"] = f.MaxLevel,
                    ["status"] = cooling ? 0 : 1
                };
                if (cooling)
                {
                    row["lastSendTime"] = (int)f.SendEnd;
                }
                friends.Add(row);
            }
            return Ok("friends", friends, "server_time", (int)m_now);
        }

        private JObject GetNearBy(JObject p)
        {
            return Ok("nearBy", new JArray(m_p.NearBy.Select(n => new JArray(n.Name, n.Img, n.Score, n.Distance))));
        }

        private JObject IdList(Func<Friend, bool> which)
        {
            return Ok("list", new JArray(m_p.Friends.Where(which).Select(f => f.UserId)));
        }

        private JObject GetRequestList(JObject p)
        {
            return Ok("userList", new JArray(m_p.Friends.Select(f =>
                new JArray(f.Nickname ?? string.Empty, f.Img, int.Parse(f.UserId)))));
        }

        private JObject AskLife(JObject p)
        {
            Friend f = m_p.FindFriend(Arg(p, 0));
            int refuse = f == null ? ERROR_GAME_ITEM_NOT_EXIST :
                m_p.AskCount >= DailyLifeLimit ? ERROR_GAME_RECEIVE_LIFE_2_IS_FULL :
                f.Asked ? ERROR_GAME_LIFE_HAD_SEND : 0;
            if (refuse != 0)
            {
                return Fail(refuse);
            }
            f.Asked = true;
            m_p.AskCount++;
            return Ok();
        }

        private JObject SendLife(JObject p)
        {
            Friend f = m_p.FindFriend(Arg(p, 0));
            int refuse = f == null ? ERROR_GAME_ITEM_NOT_EXIST : f.SendEnd > m_now ? ERROR_GAME_LIFE_HAD_SEND : 0;
            if (refuse != 0)
            {
                return Fail(refuse);
            }
            f.SendEnd = m_now + PlayerState.SendLifeSeconds;
            return Ok();
        }

        /// <summary>
        /// sendLife2: answers a friend's ask mail by sending a life.
        /// </summary>
        private JObject AnswerAsk(JObject p)
        {
            Mail mail = TakeMail(p, 0, 1, m => m.Type == 1);
            if (mail == null)
            {
                return Fail(ERROR_GAME_ITEM_NOT_EXIST);
            }
            Friend f = m_p.FindFriend(mail.SenderId.ToString());
            if (f != null)
            {
                f.SendEnd = m_now + PlayerState.SendLifeSeconds;
            }
            return Ok();
        }

        /// <summary>
        /// reciveLife: takes the life a friend (by sns_uid) sent.
        /// </summary>
        private JObject ReceiveFriendLife(JObject p)
        {
            Friend f = m_p.FindFriend(Arg(p, 0));
            if (f == null || !f.SentToMe)
            {
                return Fail(ERROR_GAME_ITEM_NOT_EXIST);
            }
            int refuse = CanReceiveLife();
            if (refuse != 0)
            {
                return Fail(refuse);
            }
            f.SentToMe = false;
            m_p.Energy++;
            m_p.GotCount++;
            return Ok();
        }

        /// <summary>
        /// receiveLife: takes the life of an energy-gift mail (sender id, send time).
        /// </summary>
        private JObject ReceiveMailLife(JObject p)
        {
            int refuse = CanReceiveLife();
            if (refuse != 0)
            {
                return Fail(refuse);
            }
            if (TakeMail(p, 0, 1, m => m.Type == 0) == null)
            {
                return Fail(ERROR_GAME_ITEM_NOT_EXIST);
            }
            m_p.Energy++;
            m_p.GotCount++;
            return Ok();
        }

        private int CanReceiveLife()
        {
            if (m_p.Energy >= MaxReceivedEnergy)
            {
                return ERROR_GAME_CANNOT_RECEIVE_LIFE;
            }
            return m_p.GotCount >= DailyLifeLimit ? ERROR_GAME_RECEIVE_LIFE_0_IS_FULL : 0;
        }
        #endregion

        #region Mails and messages
        private JObject GetEmails(JObject p)
        {
            return Ok("mails", new JArray(m_p.Mails.Select(m => new JObject
            {
                ["type"] = m.Type, ["sender_id"] = m.SenderId, ["sender_name"] = m.SenderName, ["icon"] = m.Icon,
                ["send_time"] = m.SendTime.ToString(), ["content"] = m.Content, ["num"] = m.Num
            })));
        }

        /// <summary>
        /// Removes and returns the mail of the sender and send time in args i and j.
        /// </summary>
        private Mail TakeMail(JObject p, int i, int j, Predicate<Mail> kind)
        {
            Mail mail = m_p.Mails.Find(m => kind(m) && m.SenderId.ToString() == Arg(p, i) && m.SendTime.ToString() == Arg(p, j));
            if (mail != null)
            {
                m_p.Mails.Remove(mail);
            }
            return mail;
        }

        private JObject ReceiveMail(JObject p)
        {
            Mail mail = TakeMail(p, 1, 2, m => m.Type >= 3);
            if (mail == null)
            {
                return Fail(ERROR_GAME_ITEM_NOT_EXIST);
            }
            switch (mail.Type)
            {
                case 3: m_p.Coin += mail.Num; break;
                case 4: m_p.Diamond += mail.Num; break;
                case 5: m_p.Cream += mail.Num; break;
                case 6: m_p.Energy += mail.Num; break;
                case 7:
                    Item pet = Hatch(new List<int> { mail.PetId });
                    return Ok("type", 7, "num", 1, "petid", pet.Id);
            }
            return Ok("type", mail.Type, "num", mail.Num);
        }

        private JObject LoadMsg(JObject p)
        {
            JArray msgs = new JArray(m_p.Messages.Select(m => new JObject
            {
                ["content"] = m.Content, ["from_id"] = m.FromId, ["created"] = m.Created, ["is_read"] = m.IsRead
            }));
            m_p.Messages.ForEach(m => m.IsRead = "1");
            return Ok("msgs", msgs);
        }

        private JObject SendMsg(JObject p)
        {
            m_p.Messages.Add(new Msg { Content = Arg(p, 0), FromId = m_p.UserId, Created = m_now.ToString(), IsRead = "1" });
            return Ok();
        }
        #endregion
    }
}
