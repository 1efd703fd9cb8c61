/*
 * Builds package records from the config tables: shop goods (Resources/ShopConfigDataBase), texts
 * (Resources/LanguageConfigDataBase, one row per LanguageType value) and pets (ConfigManager).
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// Turns config table rows into the records the package screens use. The shop and language tables
/// are loaded from Resources on first use and kept in static fields for later calls. Pet rows come
/// from ConfigManager.
/// </summary>
public class PackageFactory
{
    private static ShopConfigDataBase m_shopTable;
    private static LanguageConfigDataBase m_languageTable;

    /// <summary>
    /// 商店物品, null for an unknown ID
    /// </summary>
    public static DiamondShopItemData GetDiamondShopItemData(int id)
    {
        if (m_shopTable == null)
        {
            m_shopTable = Resources.Load("ShopConfigDataBase", typeof(ShopConfigDataBase)) as ShopConfigDataBase;
        }
        // GoodsID is stored as text, so the number is compared by its decimal form: 7 matches "7"
        // but not "07". The first matching row in table order wins.
        ShopConfigData row = m_shopTable._dataTable.FirstOrDefault(item => item.GoodsID == id.ToString());
        if (row == null)
        {
            return null;
        }
        return new DiamondShopItemData
        {
            ItemID = id,
            GoodsName = row.GoodsName,
            GoodsType = row.GoodsType,
            GoodsBuyNum = row.GoodsNum,
            GoodsShopType = row.StoreType,
            GoodsPayType = row.PayType,
            GoodsPrice = row.price,
            GoodsDesciption = row.des,
            GoodsIconName = row.IconName,
        };
    }

    /// <summary>
    /// 词条内容, empty for an unknown ID
    /// </summary>
    public static string GetContentByID(string id)
    {
        if (m_languageTable == null)
        {
            m_languageTable = Resources.Load("LanguageConfigDataBase", typeof(LanguageConfigDataBase)) as LanguageConfigDataBase;
        }
        // The table is searched from the start on each call, and the first row whose ID matches
        // exactly is used.
        LanguageConfigData row = m_languageTable._dataTable.FirstOrDefault(item => item.ID == id);
        return row == null ? string.Empty : row.ContentSC;
    }

    /// <summary>
    /// 宠物数据
    /// </summary>
    public static PetData GetPetData(int petID, int level)
    {
        PetConfigData config = ConfigManager.Instance.GetPetByID(petID);
        // The pet's level comes from the caller, not from the config, and the config's Remark
        // fills both PetDetail and Remark.
        return new PetData
        {
            PetID = petID,
            PetName = config.Name,
            PetDetail = config.Remark,
            Quality = config.Quality,
            AvatarName = config.AvatarName,
            IconName = config.IconName,
            PetLevel = level,
            consts = config.Consts,
            Remark = config.Remark,
            Interval = config.Interval,
        };
    }
}
