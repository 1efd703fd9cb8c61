/*
 * Holds one pet's tuning values and picks a random item for the pet to produce. InitData must run
 * first. It combines per-pet values from petData with the interval, floor and item pool from the
 * pet's config entry. GetItemModel then draws from that pool by weight and builds the item through
 * ModelFactory.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 宠物模型类
/// </summary>
public class PetModel : Model
{
    public const string ModelName = "Pet";

    private Transform m_target;
    protected string m_avatarName;
    private int m_deltaTime;  // 出现道具的间隔时间 单位s
    private int m_deltaLevel; // 出现道具的间隔方块
    private int m_extraAdd;    // 道具效果持续的时间增加 单位 ms
    private int m_feverAdd;    // 获得火焰值得增量 单位 微秒
    private int m_cloneNum;    // 获得道具个数
    private float m_cloneTimePct;   //拷贝道具间隔时间百分比

    /// <summary>
    /// m_itemIDs and m_itemPros are parallel: the weight at index i belongs to the item at index i,
    /// so both config lists need the same order and length.
    /// </summary>
    private List<int> m_itemIDs;     //储存道具ID
    private List<int> m_itemPros;     // 储存道具时间比值
    private ItemModel m_itemModel;

    public PetModel()
    {
        m_modelName = ModelName;
    }

    #region get set函数

    protected Transform Target
    {
        get { return m_target; }
        set { m_target = value; }
    }
    /// <summary>
    /// 获取宠物AVATARNAME
    /// </summary>
    public string AvatarName
    {
        get { return m_avatarName; }
        set { m_avatarName = value; }
    }
    /// <summary>
    /// 出现道具的间隔时间 单位s
    /// </summary>
    public int DeltaTime
    {
        get { return m_deltaTime; }
        set { m_deltaTime = value; }
    }
    /// <summary>
    /// 出现道具的间隔方块
    /// </summary>
    public int DeltaLevel
    {
        get { return m_deltaLevel; }
        set { m_deltaLevel = value; }
    }
    /// <summary>
    /// 道具效果持续的时间增加 单位 ms
    /// </summary>
    public int ExtraAdd
    {
        get { return m_extraAdd; }
        set { m_extraAdd = value; }
    }
    /// <summary>
    /// 获得火焰值得增量 单位 微秒
    /// </summary>
    public int FeverAdd
    {
        get { return m_feverAdd; }
        set { m_feverAdd = value; }
    }
    /// <summary>
    /// 获得道具个数
    /// </summary>
    public int CloneNum
    {
        get { return m_cloneNum; }
        set { m_cloneNum = value; }
    }
    /// <summary>
    /// 拷贝道具间隔时间百分比
    /// </summary>
    public float CloneTimePct
    {
        get { return m_cloneTimePct; }
        set { m_cloneTimePct = value; }
    }
    #endregion
    /// <summary>
    /// 用protobuf数据初始化游戏数据
    /// </summary>
    public void InitData(PetData petData)
    {
        // Looked up by petData.PetID; Interval, Floor and both item lists come from this config
        // rather than from petData.
        PetConfigData petConfig = ConfigManager.Instance.GetPetByID(petData.PetID);
        AvatarName = petData.AvatarName;
        CloneNum = petData.CloneNum;
        ExtraAdd = petData.ExtraAdd;
        // The cast drops any fractional part of FeverAdd.
        FeverAdd = (int)petData.FeverAdd;   // 微秒
        DeltaTime = petConfig.Interval;    // 秒
        DeltaLevel = petConfig.Floor;  // Floor
        CloneTimePct = petData.CloneTimePct;

        // 随机出现的道具库
        m_itemIDs = new List<int>();
        m_itemPros = new List<int>();
        CommonTools.ApplyAllItem<string>(petConfig.ItemList, delegate(string item)
        {
            // Convert.ToInt32 throws on a non-numeric entry, which leaves the lists partly filled.
            m_itemIDs.Add(Convert.ToInt32(item));
        });
        CommonTools.ApplyAllItem<string>(petConfig.ItemPro, delegate(string item)
        {
            m_itemPros.Add(Convert.ToInt32(item));
        });
    }
    /// <summary>
    /// 按照概率得到一个道具对象
    /// </summary>
    public ItemModel GetItemModel()
    {
        // The index chosen from the weight list is used directly on m_itemIDs, which is why the
        // two lists must line up.
        int index = CommonTools.GetRandomIndexByValue(m_itemPros);
        int itemID = m_itemIDs[index];

        ItemData itemData = new ItemData
        {
            ID = itemID,
            PosX = -10f,
            PosY = 10f,  
        };

        // GetItemModelByID returns null for ids outside its table, so every configured item id
        // must be one it knows before InitData is called on the result. The field keeps only the
        // latest item.
        m_itemModel = ModelFactory.GetItemModelByID(itemID);
        m_itemModel.InitData(itemData);

        return m_itemModel;
    }
}
