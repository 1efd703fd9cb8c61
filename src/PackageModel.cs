/*
 * Keeps the player's account state in memory: currencies, exp and level, energy, score, and lists
 * of pets, skills, boosts, avatars, shop items, messages, friend requests and nearby players.
 * InitData seeds the scalar values from a server user hashtable, and the Update*Data methods adopt
 * or merge the item lists. Each mutator changes a value and calls Refresh with a key such as
 * "Coin" so listeners can react; several also play a sound or write a log entry through
 * AddLogCommand. The Rqt* methods only show a loading notice and send a request through
 * ServiceManager; none of them changes local state. The constructor and then Init must both run
 * before AddCoin, SetScore or avatar lookups are used.
 */
using LitJson;
using MyLog;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PackageModel : Model
{
    public const string ModelName = "Package";
    /// <summary>
    /// Entry i is the exp needed to advance from stored level index i (displayed level i + 1) to
    /// the next. For example, entry 0 is 200, so 200 exp takes a new player from level 1 to level
    /// 2. GetCurrentLevel and ExpNeed both index this table with m_level.
    /// </summary>
    public int[] UpgradeExpNeed = new int[] {200, 600, 800, 1000, 1500, 1500, 1800, 2400, 2400, 2400, 3500, 3500, 3500, 3500, 3500, 3500, 4000, 4000, 4000, 4000, 4000, 4000, 4500, 4500, 4500, 4500, 4500, 4500, 4500, 4500, 5000, 6000, 6000, 6000, 6000, 6000, 6000, 6000, 6000, 6000, 6000, 6000, 6000, 6000, 6000, 6000, 6000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 7000, 999999, 999999999};
    private int m_exp;
    private int m_levelHighest;
    /// <summary>
    /// Zero-based level index into UpgradeExpNeed; the public Level property reports it plus one.
    /// </summary>
    private int m_level;
    private int m_diamond;
    private int m_coin;
    private int m_cream;
    private int m_score;
    private int m_energy;
    /// <summary>
    /// Set in InitData as the difference of two top-level values from the user hashtable; it is not
    /// converted further.
    /// </summary>
    private int m_resetDaysLeft;
    private int m_messageCount;
    private int m_recSendEnergy;
    private int m_recAskEnergy;
    private List<PetData> m_petList;
    private List<AvatarData> m_avatarList;
    private List<SkillData> m_skillList;
    private List<PetEggData> m_eggList;
    private List<BoostData> m_boostList;
    private List<DiamondShopItemData> m_diamondItemList;
    private List<DiamondShopItemData> m_energyItemList;
    private List<DiamondShopItemData> m_coinItemList;
    private List<DiamondShopItemData> m_creamItemList;
    private List<MessageData> m_messageList;
    private List<AskFriendData> m_AskFriendList;
    private List<NearByPlayerData> m_nearByPlayerList;
    /// <summary>
    /// A single instance shared by every currency and energy change; Num is overwritten before each
    /// Refresh, so a listener that keeps the object sees only the most recent delta.
    /// </summary>
    private NumChangeArgs m_numChangeArgs;
    private AddLogCommand m_addLogCommand;
    private ChallengeTaskData m_challengeTaskData;
    private string m_NoticeInfo;
    /// <summary>
    /// Creates only the change-args object and the challenge data; the avatar list and log command
    /// come from Init.
    /// </summary>
    public PackageModel()
    {
        m_modelName = ModelName;
        m_numChangeArgs = new NumChangeArgs();
        m_challengeTaskData = new ChallengeTaskData();
    }

    /// <summary>
    /// Must be called before AddCoin or SetScore, which use m_addLogCommand. Because it creates an
    /// empty avatar list, later UpdateAvatarData calls merge into that list instead of adopting the
    /// list they are given.
    /// </summary>
    public void Init()
    {
        m_avatarList = new List<AvatarData>();
        m_addLogCommand = new AddLogCommand();
    }

    /// <summary>
    /// Reads the nested "user" table for the currencies, exp and level, and reads "score_flush" and
    /// "server_time" from the outer table. Int32.Parse throws if any of these keys holds a
    /// non-numeric value, and a missing key throws when ToString is called on null.
    /// </summary>
    public void InitData(Hashtable userInfo)
    {
        Hashtable hash = ObjectConvertor<object>.Object2Hashtable(HashHelper.GetHashtableObject(userInfo, "user"));
        m_diamond = Int32.Parse(hash["diamond"].ToString());
        m_energy = Int32.Parse(hash["life"].ToString());
        m_exp = Int32.Parse(hash["exp"].ToString());
        // Must run after m_exp is parsed, because GetCurrentLevel consumes m_exp and leaves only
        // the exp gained inside the current level.
        m_level = GetCurrentLevel();
        m_score = Int32.Parse(hash["score"].ToString());
        m_coin = Int32.Parse(hash["coin"].ToString());
        m_cream = Int32.Parse(hash["cream"].ToString());
        m_levelHighest = Int32.Parse(hash["max_level"].ToString());
        m_resetDaysLeft = int.Parse(userInfo["score_flush"].ToString())- int.Parse(userInfo["server_time"].ToString());
    }

    #region Diamond

    public int Diamond
    {
        get
        {
            return m_diamond;
        }
        private set
        {
            m_diamond = value;
        }
    }

    /// <summary>
    /// Adds without an upper bound, plays the sound, then publishes the positive delta under the
    /// "Diamond" key.
    /// </summary>
    public void AddDiamond(int count)
    {
        Diamond += count;
        m_numChangeArgs.Num = count;
        AudioManager.Instance.Play(UIAudioTypes.DiamondAdd);
        Refresh("Diamond", m_numChangeArgs);
    }

    /// <summary>
    /// Does nothing, and raises no Refresh, when the balance is below count, so callers that need
    /// to know whether the spend happened should call CheckDiamond first.
    /// </summary>
    public void DelDiamond(int count)
    {
        if (Diamond >= count)
        {
            Diamond -= count;
            m_numChangeArgs.Num = -count;
            Refresh("Diamond", m_numChangeArgs);
        }
    }

    public bool CheckDiamond(int count)
    {
        return Diamond >= count;
    }

    #endregion

    #region Cream

    public int Cream
    {

        get
        {
            // The getter caps the reported value at 9999999, but the setter stores whatever it is
            // given, so the raw field can be larger than any value read back.
            return Mathf.Min(m_cream, 9999999);
        }
        private set
        {
            m_cream = value;
        }
    }

    public bool CheckCreams(int creamValue)
    {
        if (Cream >= creamValue)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Cream += count reads the capped getter, so once m_cream is above the cap the stored value
    /// becomes cap + count. For example, m_cream of 10000005 plus 5 stores 10000004.
    /// </summary>
    public void AddCream(int count)
    {
        Cream += count;
        m_numChangeArgs.Num = count;
        AudioManager.Instance.Play(UIAudioTypes.CreamAdd);
        Refresh("Cream", m_numChangeArgs);
    }

    public void DelCream(int count)
    {
        if (Cream >= count)
        {
            Cream -= count;
            m_numChangeArgs.Num = -count;
            Refresh("Cream", m_numChangeArgs);
        }
    }

    #endregion


    public int Coin
    {
        get
        {
            return Mathf.Min(m_coin, 9999999);
        }
        private set
        {
            m_coin = value;
        }
    }
    public bool CheckCoins(int coinValue)
    {
        if (Coin >= coinValue)
        {
            return true;
        }

        return false;
    }

    public void AddCoin(int count)
    {
        // The GetCoin log entry is written with the requested amount before the balance changes.
        m_addLogCommand.Execute(LogRecordTypes.GetCoin, count);
        Coin += count;
        m_numChangeArgs.Num = count;
        AudioManager.Instance.Play(UIAudioTypes.CoinAdd);
        Refresh("Coin", m_numChangeArgs);
    }

    public void DelCoin(int count)
    {
        if (Coin >= count)
        {
            Coin -= count;
            m_numChangeArgs.Num = -count;
            Refresh("Coin", m_numChangeArgs);
        }
    }

    /// <summary>
    /// Every assignment raises Refresh("Exp"), so AddExp fires it once for the gain and once more
    /// for each level crossed.
    /// </summary>
    public int Exp
    {
        get
        {
            return m_exp;
        }
        private set
        {
            m_exp = value;
            Refresh("Exp", null);
        }
    }

    /// <summary>
    /// Exp required to leave the current level, because m_level is already the zero-based table
    /// index.
    /// </summary>
    public int ExpNeed
    {
        get
        {
            return (UpgradeExpNeed[m_level]);
        }
    }
    
    /// <summary>
    /// Walks the table subtracting each level's cost from m_exp until the remainder is below the
    /// next cost; it mutates m_exp as it goes. For example, 900 exp gives 900-200=700 (index 1),
    /// then 700-600=100 (index 2), then stops because 100 &lt; 800, so it returns 2 with m_exp left
    /// at 100 (displayed level 3).
    /// </summary>
    private int GetCurrentLevel()
    {
        int currentLevel = 0;
        while (m_exp >= UpgradeExpNeed[currentLevel])
        {
            if (currentLevel < UpgradeExpNeed.Length)
            {
                m_exp -= UpgradeExpNeed[currentLevel];
                currentLevel++;

            }
        }        
        return currentLevel;
    }

    /// <summary>
    /// After adding, it loops so that one large gain can cross several levels. For example, index 0
    /// with 150 exp plus 500 gives 650, which is at least 200, so exp becomes 450 at index 1, and
    /// 450 &lt; 600 stops the loop. Each level crossed logs HaveLevel with the new displayed level.
    /// </summary>
    public void AddExp(int exp)
    {
        Exp += exp;
        while (m_exp >= ExpNeed)
        {
            Exp = m_exp - ExpNeed;
            // Level's setter stores the raw index, so assigning m_level + 1 advances the index by
            // exactly one even though the getter adds one.
            Level = m_level + 1;

            AddLogCommand log = new AddLogCommand();
            log.Execute(LogRecordTypes.HaveLevel,Level);
        }
    }

    public int Energy
    {
        get
        {
            return m_energy;
        }
        // The delta is computed before the field is overwritten; that order is what lets listeners
        // get the signed change (for example, 5 to 3 gives -2).
        set
        {
            m_numChangeArgs.Num = value - m_energy;
            m_energy = value;
            Refresh("Energy", m_numChangeArgs);
        }
    }

    public bool CheckEnergy(int energy)
    {
        return Energy >= energy;
    }

    public void AddEnergy(int energy)
    {
        AudioManager.Instance.Play(UIAudioTypes.AddEnergy);
        Energy += energy;
    }

    /// <summary>
    /// The sound plays only when the spend succeeds; when energy is too low nothing changes and
    /// nothing is published.
    /// </summary>
    public void DelEnergy(int energy)
    {
        if (Energy >= energy)
        {
            AudioManager.Instance.Play(UIAudioTypes.Energy);
            Energy -= energy;
        }
    }

    public int Score
    {
        get
        {
            return m_score;
        }
        // Every score assignment re-sorts the friend list before publishing, so ranks read right
        // after the assignment reflect the new score.
        private set
        {
            m_score = value;
            SortFrdListCommand cmd = new SortFrdListCommand();
            cmd.Execute();
            Refresh("Score", null);
        }
    }

    /// <summary>
    /// Only a score higher than the current one is applied. The rank is read before and after the
    /// assignment (which re-sorts the friend list), and when it moves, the friend entry at the new
    /// rank is returned. It returns null when the score is not higher or the rank is unchanged.
    /// </summary>
    public FriendData SetScore(int score)
    {
        if (score > this.Score)
        {
            m_addLogCommand.Execute(LogRecordTypes.GetScore, score);
            int myFrdRank = ObjectManager.MyFrdModel.GetRank();


            this.Score = score;

            AddLogCommand log = new AddLogCommand();
            log.Execute(LogRecordTypes.GetScore, score);

            int currentMyFrdRank = ObjectManager.MyFrdModel.GetRank();
            if (myFrdRank != currentMyFrdRank)
            {
                // Indexes FrdList directly with the value GetRank returned after the re-sort.
                return ObjectManager.MyFrdModel.FrdList[currentMyFrdRank];
            }
        }

        return null;
    }

    public List<PetEggData> PetEggList
    {
        get
        {
            return m_eggList;
        }
    }

    /// <summary>
    /// Only the first non-null list is kept; later calls are ignored while the list exists, unlike
    /// the merging updates for pets and skills.
    /// </summary>
    public void UpdatePetEggData(List<PetEggData> petEggDatas)
    {
        if (m_eggList == null)
        {
            m_eggList = petEggDatas;
        }
    }

    /// <summary>
    /// Orders pets by PetListSortByStar, with higher Quality first and ties broken by lower PetID,
    /// then records each pet's position.
    /// </summary>
    public void SortPetList()
    {
        if (m_petList == null)
        {
            return;
        }
        m_petList.Sort(new PetListSortByStar());
        for (int i = 0; i < m_petList.Count; i++)
        {
            // A zero-padded seven-digit position (index 3 becomes "0000003") so that sorting by
            // this string keeps the numeric order.
            m_petList[i].SortName = i.ToString("D7");
        }

    }
    
    public List<PetData> PetList
    {
        get
        {
            return m_petList;
        }
    }

    /// <summary>
    /// The first call adopts the given list. Later calls merge by PetID: unknown pets are appended
    /// and known ones are updated in place, so pets absent from the new list are kept.
    /// </summary>
    public void UpdatePetData(List<PetData> petDatas)
    {
        if (m_petList == null)
        {
            m_petList = petDatas;
        }
        else
        {
            CommonTools.ApplyAllItem(petDatas, delegate(PetData item)
            {
                PetData pet = m_petList.Find(delegate(PetData pet1)
                {
                    return pet1.PetID == item.PetID;
                });

                if (pet == null)
                {
                    m_petList.Add(item);
                }
                else
                {
                    pet.Update(item);
                }
            });
        }

        // Logs the pet count after the merge, on first load as well as on later merges.
        AddLogCommand log = new AddLogCommand();
        log.Execute(LogRecordTypes.HavePet,m_petList.Count);
    }

    /// <summary>
    /// Adds the pet only when no pet with the same PetID exists; only then are the log entry and
    /// the "PetList" refresh produced. m_petList must already be loaded.
    /// </summary>
    public void AddPet(PetData petData)
    {
        if (!m_petList.Exists(delegate(PetData item)
            {
                return item.PetID == petData.PetID;
            }))
        {
            m_petList.Add(petData);

            AddLogCommand log = new AddLogCommand();
            log.Execute(LogRecordTypes.HavePet,m_petList.Count);

            Refresh("PetList", null);
        }

        // Raised even when the pet was already owned and nothing was added.
        RaiseEvent(NotifyEventTypes.ActionGetAPet.ToString(), new GetAPetEventArgs() { ThePetData = petData });
    }


    /// <summary>
    /// Increments the count on the passed object only when the egg list contains it; otherwise it
    /// does nothing.
    /// </summary>
    public void AddPetEgg(PetEggData eggData)
    {
        if (m_eggList.Contains(eggData))
        {
            eggData.OwnedNum++;
        }
    }




    /// <summary>
    /// Clears IsUsing on every pet in the list first, so at most one pet in the list stays marked
    /// afterwards. The pet passed in is marked even if it is not in the list.
    /// </summary>
    public void ChoosePet(PetData petData)
    {
        CommonTools.ApplyAllItem(m_petList, delegate(PetData item)
        {
            item.IsUsing = false;
        });
        petData.IsUsing = true;
        RaiseEvent(NotifyEventTypes.EventUsePet.ToString(), null);
    }



    /// <summary>
    /// Displayed level: the stored index plus one. The private setter takes a raw index, not a
    /// displayed level.
    /// </summary>
    public int Level
    {
        get
        {
            return m_level + 1;
        }
        private set
        {
            m_level = value;
            Refresh("Level", null);
        }
    }

    public int LevelHighest
    {
        get
        {
            return m_levelHighest;
        }
        set
        {
            m_levelHighest = value;
        }
    }

    public List<SkillData> SkillList
    {
        get
        {
            return m_skillList;
        }
    }

    /// <summary>
    /// Same adopt-then-merge rule as UpdatePetData, with entries matched by SkillID; skills missing
    /// from the new list are kept.
    /// </summary>
    public void UpdateSkillData(List<SkillData> skillList)
    {
        if (m_skillList == null)
        {
            m_skillList = skillList;
        }
        else
        {
            CommonTools.ApplyAllItem(skillList, delegate(SkillData item)
            {
                SkillData skill = m_skillList.Find(delegate(SkillData skill1)
                {
                    return skill1.SkillID == item.SkillID;
                });

                if (skill == null)
                {
                    m_skillList.Add(item);
                }
                else
                {
                    skill.Update(item);
                }
            });
        }
    }

    /// <summary>
    /// Parses the string ID on each comparison, so a non-numeric ID throws FormatException. The
    /// upgrade event is raised once for every skill that matches.
    /// </summary>
    public void UpgradeSkill(string skillID)
    {
        CommonTools.ApplyAllItem(m_skillList, delegate(SkillData item)
        {
            if (item.SkillID == Int32.Parse(skillID))
            {
                item.CurrentLevel++;
                RaiseEvent(NotifyEventTypes.ActionSkillUpgrade.ToString(), null);
            }
        });
    }

    public List<BoostData> BoostList
    {
        get
        {
            return m_boostList;
        }
    }

    public void UpdateBoostData(List<BoostData> boostList)
    {
        if (m_boostList == null)
        {
            m_boostList = boostList;
        }
        else
        {
            CommonTools.ApplyAllItem(boostList, delegate(BoostData item)
            {
                BoostData boost = m_boostList.Find(delegate(BoostData boost1)
                {
                    return boost1.ID == item.ID;
                });

                if (boost == null)
                {
                    m_boostList.Add(item);
                }
                else
                {
                    boost.Update(item);
                }
            });
        }
    }

    /// <summary>
    /// Silently ignores an ID that is not in the boost list.
    /// </summary>
    public void AddBoostByID(int boostID)
    {
        BoostData boost = GetBoostByID(boostID);
        if (boost != null)
        {
            boost.OwnCount++;
        }
    }

    public BoostData GetBoostByID(int boostID)
    {
        return m_boostList.Find(delegate(BoostData item)
        {
            return item.ID == boostID;
        });
    }

    /// <summary>
    /// Decrements the passed object directly without looking it up in m_boostList.
    /// </summary>
    public void UseBoost(BoostData boostData)
    {
        boostData.OwnCount--;
    }

    public List<AvatarData> AvatarList
    {
        get
        {
            return m_avatarList;
        }
    }

    /// <summary>
    /// Entries are matched by AvatarID. After Init the list is never null here, so this call always
    /// merges.
    /// </summary>
    public void UpdateAvatarData(List<AvatarData> avatarDataList)
    {
        if (m_avatarList == null)
        {
            m_avatarList = avatarDataList;
        }
        else
        {
            CommonTools.ApplyAllItem(avatarDataList, delegate(AvatarData item)
            {
                AvatarData avatar = m_avatarList.Find(delegate(AvatarData avatar1)
                {
                    return avatar1.AvatarID == item.AvatarID;
                });

                if (avatar == null)
                {
                    m_avatarList.Add(item);
                }
                else
                {
                    avatar.Update(item);
                }
            });
        }
    }

    /// <summary>
    /// Marks ownership and raises the event only for an avatar that is in the list.
    /// </summary>
    public void BuyAvatar(AvatarData avatarData)
    {
        if (m_avatarList.Contains(avatarData))
        {
            avatarData.IsOwn = true;
            RaiseEvent(NotifyEventTypes.EventBuyAvatar.ToString(), null);
        }
    }

    /// <summary>
    /// Returns the first avatar with IsUsing set, or null when none is marked.
    /// </summary>
    public AvatarData GetChooseAvatar()
    {
        return m_avatarList.Find(delegate(AvatarData item)
        {
            return item.IsUsing;
        });
    }

    public AvatarData GetAvatarDataByID(int avatarID)
    {
        return m_avatarList.Find(delegate(AvatarData item)
        {
            return item.AvatarID == avatarID;
        });
    }

    /// <summary>
    /// Once a message list has been loaded, the count comes from the list and the stored count is
    /// used only as a fallback before that.
    /// </summary>
    public int MessageCount
    {
        get
        {
            if (m_messageList == null)
            {
                return m_messageCount;
            }
            return m_messageList.Count;
        }
        set { m_messageCount = value; }
    }

    public List<MessageData> MessageItemList
    {
        get
        {
            return m_messageList;
        }
    }

    /// <summary>
    /// After the first call the existing list object is cleared and refilled, so other code holding
    /// a reference to it sees the new contents; the same pattern is used for the ask-friend and
    /// nearby lists.
    /// </summary>
    public void UpdateMessageItemList(List<MessageData> messageItemList)
    {
        if (m_messageList == null)
        {
            m_messageList = messageItemList;
        }
        else
        {
            m_messageList.Clear();
            m_messageList.AddRange(messageItemList);
        }
    }

    public List<AskFriendData> AskFriendItemList
    {
        get
        {
            return m_AskFriendList;
        }
    }

    public void UpdateAskFriendItemList(List<AskFriendData> friendList)
    {
        if (m_AskFriendList == null)
        {
            m_AskFriendList = friendList;
        }
        else
        {
            m_AskFriendList.Clear();
            m_AskFriendList.AddRange(friendList);
        }
    }

    public List<NearByPlayerData> NearByPlayerList
    {
        get
        {
            return m_nearByPlayerList;
        }
    }

    public void UpdateNearByPlayerList(List<NearByPlayerData> nearByList)
    {
        if (m_nearByPlayerList == null)
        {
            m_nearByPlayerList = nearByList;
        }
        else
        {
            m_nearByPlayerList.Clear();
            m_nearByPlayerList.AddRange(nearByList);
        }
    }
    //排序
    public void SortNearByFrdList()
    {
        // Sorts by score, highest first, then renumbers id from 1 in that order; for example,
        // scores 50 and 80 give the 80 player id 1.
        m_nearByPlayerList.Sort(new NearByFrdSort());
        int id = 1;
        foreach (NearByPlayerData item in m_nearByPlayerList)
        {
            item.id = id;
            id++;
        }
    }

    public List<DiamondShopItemData> DiamondItemList
    {
        get
        {
            return m_diamondItemList;
        }
    }

    /// <summary>
    /// Same adopt-then-merge rule by ItemID as the other shop lists; items absent from the new list
    /// are kept.
    /// </summary>
    public void UpdateDiamondItemList(List<DiamondShopItemData> diamondItemList)
    {
        if (m_diamondItemList == null)
        {
            m_diamondItemList = diamondItemList;
        }
        else
        {
            CommonTools.ApplyAllItem(diamondItemList, delegate(DiamondShopItemData item)
            {
                DiamondShopItemData diamondItem = m_diamondItemList.Find(delegate(DiamondShopItemData diamondShopItem)
                {
                    return diamondShopItem.ItemID == item.ItemID;
                });

                if (diamondItem == null)
                {
                    m_diamondItemList.Add(item);
                }
                else
                {
                    diamondItem.Update(item);
                }
            });
        }
    }

    public List<DiamondShopItemData> EnergyItemList
    {
        get
        {
            return m_energyItemList;
        }
    }

    public void UpdateEnergyItemList(List<DiamondShopItemData> energyItemList)
    {
        if (m_energyItemList == null)
        {
            m_energyItemList = energyItemList;
        }
        else
        {
            CommonTools.ApplyAllItem(energyItemList, delegate(DiamondShopItemData item)
            {
                DiamondShopItemData energyItem = m_energyItemList.Find(delegate(DiamondShopItemData energyShopItem)
                {
                    return energyShopItem.ItemID == item.ItemID;
                });

                if (energyItem == null)
                {
                    m_energyItemList.Add(item);
                }
                else
                {
                    energyItem.Update(item);
                }
            });
        }
    }

    public List<DiamondShopItemData> CoinItemList
    {
        get
        {
            return m_coinItemList;
        }
    }

    public void UpdateCoinItemList(List<DiamondShopItemData> coinItemList)
    {
        if (m_coinItemList == null)
        {
            m_coinItemList = coinItemList;
        }
        else
        {
            CommonTools.ApplyAllItem(coinItemList, delegate(DiamondShopItemData item)
            {
                DiamondShopItemData coinItem = m_coinItemList.Find(delegate(DiamondShopItemData coinShopItem)
                {
                    return coinShopItem.ItemID == item.ItemID;
                });

                if (coinItem == null)
                {
                    m_coinItemList.Add(item);
                }
                else
                {
                    coinItem.Update(item);
                }
            });
        }
    }

    public List<DiamondShopItemData> CreamItemList
    {
        get
        {
            return m_creamItemList;
        }
    }

    public void UpdateCreamItemList(List<DiamondShopItemData> creamItemList)
    {
        if (m_creamItemList == null)
        {
            m_creamItemList = creamItemList;
        }
        else
        {
            CommonTools.ApplyAllItem(creamItemList, delegate(DiamondShopItemData item)
            {
                DiamondShopItemData creamItem = m_creamItemList.Find(delegate(DiamondShopItemData creamShopItem)
                {
                    return creamShopItem.ItemID == item.ItemID;
                });

                if (creamItem == null)
                {
                    m_creamItemList.Add(item);
                }
                else
                {
                    creamItem.Update(item);
                }
            });
        }
    }

    public int ResetDaysLeft
    {
        get
        {
            return m_resetDaysLeft;
        }
        set
        {
            m_resetDaysLeft = value;
        }
    }

    /// <summary>
    /// Like most Rqt methods, it shows a loading notice and then sends the request; it changes no
    /// local value.
    /// </summary>
    public void RqtBuyLife(string ID)
    {


        SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
        ServiceManager.Instance.Request(ServiceManager.Instance._BuyService.BuyLifeAction, ID);


    }

    public void RqtBuyCoin(string num)
    {


        SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
        ServiceManager.Instance.Request(ServiceManager.Instance._BuyService.BuyCoinAction, num);


    }

    /// <summary>
    /// The extra flag defaults to "1" and is passed as the last request argument.
    /// </summary>
    public void RqtBuyDiamond(string num,string isRMB = "1")
    {

     	SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty); 
        ServiceManager.Instance.Request(ServiceManager.Instance._BuyService.BuyDiamondAction, num, isRMB);
    }

    public void RqtBuyCream(string ID)
    {
        SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
        ServiceManager.Instance.Request(ServiceManager.Instance._UserService.BuyCreamAction, ID);
    }

    public void RqtUseAvatar(string ID)
    {


        SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
        ServiceManager.Instance.Request(ServiceManager.Instance._UserService.UseAvatarAction, ID);


    }

    public void RqtSendEnergy(string PlayerID, string type, string mailSendTime)
    {
        SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
        ServiceManager.Instance.Request(ServiceManager.Instance._SocialService.SendLifeAction, PlayerID, type, mailSendTime);
    }

    public void RqtReceiveEnergy(string PlayerID)
    {
        SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
        ServiceManager.Instance.Request(ServiceManager.Instance._SocialService.RecieveLifeAction, PlayerID);
    }


    public void RqtBuyItem(string ID)
    {


        SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
        ServiceManager.Instance.Request(ServiceManager.Instance._BuyService.BuyItemAction, ID);


    }

    /// <summary>
    /// Sends the same UseAvatarAction request as RqtUseAvatar.
    /// </summary>
    public void RqtSelectAvatar(string ID)
    {


        SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
        ServiceManager.Instance.Request(ServiceManager.Instance._UserService.UseAvatarAction, ID);


    }

    /// <summary>
    /// Sends the combined buy-and-use item action with the given ID.
    /// </summary>
    public void RqtBuyPetEgg(string ID)
    {


        SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
        ServiceManager.Instance.Request(ServiceManager.Instance._BuyService.BuyAndUseItemAction, ID);


    }

    public void RqtChoosePet(string ID)
    {


        SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
        ServiceManager.Instance.Request(ServiceManager.Instance._GamePlayService.UsePetAction, ID);


    }

    /// <summary>
    /// The request carries the target level, currentLevel + 1, as a string; the local level is
    /// raised only by UpgradeSkill.
    /// </summary>
    public void RqtUpgradeSkill(string ID, int currentLevel)
    {

        SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
        ServiceManager.Instance.Request(ServiceManager.Instance._UserService.UpgradeSkillAction, ID, (currentLevel + 1).ToString());


    }

    /// <summary>
    /// Unlike most requests, this one shows no loading notice; the same holds for the energy, mail,
    /// login-prize and nearby requests below.
    /// </summary>
    public void RqtUpdateFrdList()
    {

        ServiceManager.Instance.Request(ServiceManager.Instance._SNSService.LoginGateServerGetFriendListAction);


    }
    public void RqtUpdateMsgList()
    {
        SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
        ServiceManager.Instance.Request(ServiceManager.Instance._UserService.LoadMessageAction);
    }

    public void RqtGetEnergy(int senderId, string sendTime)
    {
        ServiceManager.Instance.Request(ServiceManager.Instance._UserService.GetSingleEneryAction, senderId.ToString(), sendTime);


    }



    public void RqtFriendList()
    {


        SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
        ServiceManager.Instance.Request(ServiceManager.Instance._UserService.GetRequestListAction);


    }

    public void RqtAskEnergy(int friendId)
    {


        SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
        ServiceManager.Instance.Request(ServiceManager.Instance._UserService.AskEnergyAction, friendId.ToString());


    }

    public void RqtSendLiftByAsk(string PlayerID, string mailSendTime)
    {
        ServiceManager.Instance.Request(ServiceManager.Instance._SocialService.SendLifeByAsk, PlayerID, mailSendTime);
    }

    /// <summary>
    /// receiveType goes first in the request arguments, ahead of PlayerID, and defaults to "1".
    /// </summary>
    public void RqtMailAccessory(string PlayerID, string mailSendTime, string index, string receiveType = "1")
    {
        ServiceManager.Instance.Request(ServiceManager.Instance._SocialService.ReceiveMailAccessory, receiveType, PlayerID, mailSendTime, index);
    }


    public void RqtGetLoginPrize()
    {
        ServiceManager.Instance.Request(ServiceManager.Instance._UserService.GetLoginPrizeAction);
    }

    public void RqtGetEnergyNum()
    {
        ServiceManager.Instance.Request(ServiceManager.Instance._UserService.GetEnergyNum);
    }

   
    public void RqtNearByPlayer()
    {
        ServiceManager.Instance.Request(ServiceManager.Instance._SNSService.RqtNearByPlayerAction);
    }



    /// <summary>
    /// Integer-divides the chosen avatar's ID by 100 and compares the result with 40011; for
    /// example, 4001105 / 100 = 40011 gives Female. It throws if no avatar is marked IsUsing.
    /// </summary>
    public GenderTypes Gender
    {
        get
        {
            return (GetChooseAvatar().AvatarID / 100) == 40011 ? GenderTypes.Female : GenderTypes.Male;
        }
    }
    public int RecSendEnergy
    {
        get
        {
            return m_recSendEnergy;
        }
        set { m_recSendEnergy = value; }
    }
    public int RecAskEnergy
    {
        get
        {
            return m_recAskEnergy;
        }
        set { m_recAskEnergy = value; }
    }
    public ChallengeTaskData ChallengeTaskData
    {
        get
        {
            return m_challengeTaskData;
        }
        set
        {
            m_challengeTaskData = value;
        }
    }
    public string NoticeInfo
    {
        get { return m_NoticeInfo; }
        set { m_NoticeInfo = value; }
    }
}

/// <summary>
/// Orders pets by descending Quality and then by ascending PetID; for example, Quality 5 sorts
/// before Quality 3, and equal Quality puts PetID 2 before PetID 7.
/// </summary>
internal class PetListSortByStar : IComparer<PetData>
{
    public int Compare(PetData x, PetData y)
    {
		if (y.Quality != x.Quality)
		{
			return y.Quality - x.Quality;
		}
		else
		{
			return x.PetID - y.PetID;
		}
    }
}

/// <summary>
/// Orders nearby players by descending score, because Y is subtracted from X's opposite side
/// (Y.score - X.score).
/// </summary>
internal class NearByFrdSort : IComparer<NearByPlayerData>
{
    public int Compare(NearByPlayerData X, NearByPlayerData Y)
    {
        return Y.score - X.score;
    }
}
