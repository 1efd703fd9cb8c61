/*
 * Fills PackageModel from the loginGame reply: the user's numbers (InitData), login day and
 * nickname, then the pet, egg, avatar, skill and boost lists and the energy, diamond, coin and
 * cream shop lists, each record built from the config tables with the reply's ids and states.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UpdatePkgCommand : Command
{
    public void Execute(Hashtable userInfo)
    {
        PackageModel pkg = ObjectManager.MyPkgModel;
        // InitData gets the whole reply first; the steps below read its sub-tables.
        pkg.InitData(userInfo);
        Hashtable user = ObjectConvertor<object>.Object2Hashtable(HashHelper.GetHashtableObject(userInfo, "user"));
        PlayerSetting.LoginTimes = GetInt(user, "login_day");
        // The nickname is set only when the reply has one; otherwise the earlier value stays.
        if (user["nickname"] != null)
        {
            PlayerSetting.UserNickName = user["nickname"].ToString();
        }
        // A missing cur_pet or cur_avatar reads as 0 through GetInt.
        int curPet = GetInt(user, "cur_pet");
        int curAvatar = GetInt(user, "cur_avatar");

        List<PetData> pets = new List<PetData>();
        // GetRows yields nothing when the key is absent, because GetValues turns a null list into
        // an empty array.
        foreach (Hashtable row in GetRows(userInfo, "pets"))
        {
            PetData pet = PackageFactory.GetPetData(GetInt(row, "id"), GetInt(row, "level"));
            pet.IsUsing = pet.PetID == curPet;
            pets.Add(pet);
        }
        pkg.UpdatePetData(pets);
        pkg.SortPetList();

        // shopDB may be null; the lookup below checks for that. Eggs are still added, but without
        // name, detail or price.
        ShopConfigDataBase shopDB = Resources.Load("ShopConfigDataBase", typeof(ShopConfigDataBase)) as ShopConfigDataBase;
        List<PetEggData> eggs = new List<PetEggData>();
        foreach (Hashtable row in GetRows(userInfo, "eggs"))
        {
            PetEggData egg = new PetEggData();
            egg.EggID = GetInt(row, "id");
            egg.OwnedNum = GetInt(row, "num");
            egg.IsOwn = egg.OwnedNum > 0;
            ShopConfigData goods = shopDB == null ? null : shopDB._dataTable.FirstOrDefault(item => item.GoodsID == egg.EggID.ToString());
            if (goods != null)
            {
                egg.PetName = goods.GoodsName;
                egg.PetDetail = goods.des;
                egg.PetPrice = goods.price;
            }
            eggs.Add(egg);
        }
        pkg.UpdatePetEggData(eggs);

        // The avatar ids are parsed from their string form, and int.Parse throws on a non-numeric
        // entry.
        List<int> ownAvatars = GetValues(userInfo, "avatars").Select(item => int.Parse(item.ToString())).ToList();
        AvatarConfigDataBase avatarDB = Resources.Load("AvatarConfigDataBase", typeof(AvatarConfigDataBase)) as AvatarConfigDataBase;
        List<AvatarData> avatars = new List<AvatarData>();
        // Every configured avatar is listed, owned or not. Ownership and use come from the reply's
        // ids.
        foreach (AvatarConfigData config in avatarDB._dataTable)
        {
            AvatarData avatar = new AvatarData();
            avatar.AvatarID = config.ID;
            avatar.Name = config.Name;
            avatar.AvatarName = config.AvatarName;
            avatar.AvatarDetail = config.Detail;
            avatar.AvatarPrice = config.Price;
            // NeedLevel is parsed from the config's string, so a non-numeric value throws.
            avatar.NeedLevel = int.Parse(config.NeedLevel);
            avatar.ScoreAdd = config.ScoreAdd;
            avatar.IsOwn = ownAvatars.Contains(config.ID);
            avatar.IsUsing = config.ID == curAvatar;
            avatar.SkilDetails = new List<string>();
            avatar.Skills = new List<AbilitySkillData>();
            if (config.Skills != null)
            {
                // Empty skill entries are skipped, and ids count from 1 over the kept ones:
                // entries a, empty, b give a the id 1 and b the id 2.
                foreach (string skill in config.Skills.Where(item => !string.IsNullOrEmpty(item)))
                {
                    avatar.SkilDetails.Add(skill);
                    avatar.Skills.Add(new AbilitySkillData() { SkillID = avatar.Skills.Count + 1, SkillName = skill });
                }
            }
            avatars.Add(avatar);
        }
        pkg.UpdateAvatarData(avatars);

        // This maps skill id to level from the reply. ToDictionary throws if the reply lists an id
        // twice.
        Dictionary<int, int> skillLevels = GetRows(userInfo, "skills").ToDictionary(row => GetInt(row, "id"), row => GetInt(row, "level"));
        GrowingSkillConfigDataBase skillDB = Resources.Load("GrowingSkillConfigDataBase", typeof(GrowingSkillConfigDataBase)) as GrowingSkillConfigDataBase;
        List<SkillData> skills = new List<SkillData>();
        foreach (GrowingSkillConfigData config in skillDB._dataTable)
        {
            SkillData skill = new SkillData();
            skill.SkillID = config.ID;
            skill.SkillName = config.Name;
            skill.SkillDetail = config.Detail;
            skill.maxLevel = config.MaxLevel;
            skill.AddPercentPerLevel = config.AddPercentPerLevel;
            skill.BasePrice = config.LevelPrice;
            skill.AvatarName = config.AvatarName;
            // TryGetValue writes 0 for a skill missing from the reply, so such a skill stands at
            // level 0.
            skillLevels.TryGetValue(config.ID, out skill.CurrentLevel);
            skills.Add(skill);
        }
        pkg.UpdateSkillData(skills);

        // This maps boost id to owned count. As with skills, a duplicate id throws.
        Dictionary<int, int> boostNums = GetRows(userInfo, "boosts").ToDictionary(row => GetInt(row, "id"), row => GetInt(row, "num"));
        BoostItemConfigDataBase boostDB = Resources.Load("BoostItemConfigDataBase", typeof(BoostItemConfigDataBase)) as BoostItemConfigDataBase;
        List<BoostData> boosts = new List<BoostData>();
        foreach (BoostItemConfigData config in boostDB._dataTable)
        {
            BoostData boost = new BoostData();
            boost.ID = config.ID;
            boost.Name = config.Name;
            boost.Name_Simple = config.Name_Simple;
            boost.Price = config.Price;
            boost.LevelLimit = config.LevelLimit;
            boost.Desciption = config.Desciption;
            boost.IconName = config.IconName;
            boost.LocationIndex_ObjectName = config.LocationIndex_ObjectName;
            // A boost absent from the reply gets an OwnCount of 0.
            boostNums.TryGetValue(config.ID, out boost.OwnCount);
            boosts.Add(boost);
        }
        pkg.UpdateBoostData(boosts);

        // All four shop lists come from this one sub-table and are built the same way.
        Hashtable shop = ObjectConvertor<object>.Object2Hashtable(HashHelper.GetHashtableObject(userInfo, "shop"));
        pkg.UpdateEnergyItemList(GetShopItems(shop, "energy"));
        pkg.UpdateDiamondItemList(GetShopItems(shop, "diamond"));
        pkg.UpdateCoinItemList(GetShopItems(shop, "coin"));
        pkg.UpdateCreamItemList(GetShopItems(shop, "cream"));
    }

    private static int GetInt(Hashtable table, string key)
    {
        // This returns 0 when the table or key is null; otherwise it parses the value's string, so
        // 12 or "12" both give 12.
        return table != null && table[key] != null ? int.Parse(table[key].ToString()) : 0;
    }

    private static IEnumerable<Hashtable> GetRows(Hashtable table, string key)
    {
        return GetValues(table, key).Select(item => ObjectConvertor<object>.Object2Hashtable(item));
    }

    private static IEnumerable<object> GetValues(Hashtable table, string key)
    {
        // A missing key gives an empty array rather than null, so callers can enumerate without a
        // check.
        object[] rows = ObjectConvertor<object>.Object2ListObject(HashHelper.GetHashtableObject(table, key));
        return rows ?? new object[0];
    }

    private static List<DiamondShopItemData> GetShopItems(Hashtable shop, string key)
    {
        // Ids for which the factory returns null are left out of the list.
        return GetValues(shop, key).Select(item => PackageFactory.GetDiamondShopItemData(int.Parse(item.ToString())))
            .Where(item => item != null).ToList();
    }
}
