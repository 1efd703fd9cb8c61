/*
 * Tracks the queue of level ids fetched from the network and builds LevelModel objects for a given
 * index and level type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlanetModel : Model
{
    public const string ModelName = "Planet";
    public Queue<string> NetLevelIDs; // 网络加载关卡队列 
    public PlanetModel()
    {
        m_modelName = ModelName;
        NetLevelIDs = new Queue<string>();
    }

    /// <summary>
    /// 进入游戏初始化
    /// </summary>
    public void Init()
    {
        // 加载卢卡斯数据
        InitLucas();
    }

    /// <summary>
    /// 初始化卢卡斯模型
    /// </summary>
    public void InitLucas()
    {
        ObjectManager.MyLucasModel.InitData();
    }


    /// <summary>
    /// 根据索引获取关卡模型
    /// </summary>
    public LevelModel GetLevelModelByIndex(int index, LevelTypes type)
    {
        LevelModel level = new LevelModel();
        // In guide mode a queued network id takes priority over every level type.
        if (PlayerSetting.IsGuide && NetLevelIDs.Count > 0)
        {
            string sLevelId = NetLevelIDs.Dequeue();
            level.Init(index, type, sLevelId);
        }
        else if (type == LevelTypes.Friend)
        {
            if (index < 4 && !level.m_isFile)
            {
                // The first four friend levels use fixed ids: index 0 gives "10001" and index 3
                // gives "10004".
                level.Init(index, type, "1000" + (index + 1).ToString());
            }
            else if (level.m_isFile)
            {
                level.Init(index, type, "1");
            }
            else
            {
                // With an empty queue the level is returned without Init being called.
                if (NetLevelIDs.Count > 0)
                {
                    string sLevelId = NetLevelIDs.Dequeue();
                    level.Init(index, type, sLevelId);
                }
                if (NetLevelIDs.Count < 10)
                {
                    // Refills the queue while it holds fewer than 10 ids by requesting map group
                    // index/5+1, capped at 23. Index 27 asks for "6", and index 120 (group 25)
                    // asks for "23".
                    if (index / 5 + 1 > 23)
                    {
                        new GetMapCommand().Excute("23");
                    }
                    else
                    {
                        new GetMapCommand().Excute((index / 5 + 1).ToString());
                    }

                }
            }
        }
        else
        {
            level.Init(index, type, string.Empty);
        }
        return level;
    }
}
