/*
 * Holds per-level asset containers and a static, name-keyed registry of the logged-in player's
 * data models. Each AccestDatasBase subclass is a ScriptableObject that carries a LevelID and an
 * array of one kind of level data. ObjectManager stores any object under a string key through
 * AddObject. Its typed properties look up a model by a fixed key ("Planet", "Lucas", "Package",
 * "Friend", "Achievement", "Task") and cache it in a static field. A model must therefore be added
 * under its key before its property can return anything but null.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
public class AccestDatasBase : ScriptableObject
{
    public string LevelID;
}
public class GainItemAccestDatas : AccestDatasBase
{
    public GainItemHoleData[] _GainItemHoleDatas;
}
public class ItemGroupAccestDatas : AccestDatasBase
{
    public ItemGroupData[] _ItemGroupData;
}
public class LetterItemAccestDatas : AccestDatasBase
{
    public LetterItemHoleData[] _LetterItemHoleData;
}
public class NonTransfigurationItemAccestDatas : AccestDatasBase
{
    public NonTransfigurationItemHoleData[] _NonTransfigurationItemHoleData;
}
public class GuideAccestDatas : AccestDatasBase
{
    public ItemGuideData[] _GuideDatas;
}
public class PhysicalItemAccestDatas : AccestDatasBase
{
    public PhysicalItemData[] _PhysicalItemData;
    /// <summary>
    /// Only the physical-item container also carries a difficulty value.
    /// </summary>
    public int Difficulty;
}

//数据管理者类
internal class ObjectManager
{
    #region mono对象

    private static GameObject m_myLucasObj = null;

    #endregion

    #region LocalModel
    private static PlanetModel m_myPlanetModel = null;

    /// <summary>
    /// 登陆的Lucas数据
    /// </summary>
    private static LucasModel m_myLucasModel = null;

    /// <summary>
    /// 登录用户的道具仓库数据
    /// </summary>
    private static PackageModel m_myPkgModel = null;

    /// <summary>
    /// 好友列表数据
    /// </summary>
    private static FriendModel m_myFrdModel = null;
    /// <summary>
    /// 成就
    /// </summary>
    private static AchiModel m_myAchiModel = null;
    /// <summary>
    /// 宇航局任务
    /// </summary>
    private static TaskModel m_myTaskModel = null;
    #endregion

    /// <summary>
    /// 存储数据对象的字典
    /// </summary>
    private static Dictionary<string, object> m_objectMap = new Dictionary<string, object>();

    /// <summary>
    /// 静态构造对象
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="objName"></param>
    /// <returns></returns>
    public static bool AddObject(object obj, string objName)
    {
        // Keys are unique: adding under an existing name logs an exception, keeps the first object
        // and returns false.
        if (!m_objectMap.ContainsKey(objName))
        {
            m_objectMap.Add(objName, obj);
            return true;
        }
        else
        {
            Debug.LogException(new Exception("Obj重复： " + objName));
        }
        return false;
    }

    /// <summary>
    /// 判断Model在不在
    /// </summary>
    /// <param name="objName"></param>
    /// <returns></returns>
    public static bool IsExitObject(string objName)
    {
        return m_objectMap.ContainsKey(objName);
    }

    /// <summary>
    /// 获取静态数据对象
    /// </summary>
    /// <param name="objName"></param>
    /// <returns></returns>
    public static object GetObject(string objName)
    {
        // An unknown name returns null, the same result as a name stored with a null object.
        if (m_objectMap.ContainsKey(objName))
        {
            return m_objectMap[objName];
        }
        return null;
    }

    public static void DelObject(string modelName)
    {
        // Removing an unknown name does nothing.
        if (IsExitObject(modelName))
        {
            m_objectMap.Remove(modelName);
        }
    }

    /// <summary>
    /// 登录用的Lucas Obj
    /// </summary>
    public static GameObject MyLucasObj
    {
        // This reference is kept in its own static field, not in the registry, so IsExitObject and
        // DelObject never see it.
        get
        {
            return m_myLucasObj;
        }
        set
        {
            m_myLucasObj = value;
        }
    }

    /// <summary>
    /// lucas的地球数据
    /// </summary>
    public static PlanetModel MyPlanetModel
    {
        get
        {
            // The lookup repeats on every read while the result is null, including when the stored
            // object has another type, because "as" then yields null. Once a model is cached,
            // DelObject or a new entry under the same key no longer changes what this property
            // returns. The same holds for the other model properties below.
            if (m_myPlanetModel == null)
            {
                m_myPlanetModel = (GetObject("Planet") as PlanetModel);
            }
            return m_myPlanetModel;
        }
    }

    /// <summary>
    /// 当登录用的Lucas的数据
    /// </summary>
    public static LucasModel MyLucasModel
    {
        get
        {
            if (m_myLucasModel == null)
            {
                m_myLucasModel = (GetObject("Lucas") as LucasModel);
            }
            return m_myLucasModel;
        }
    }

    /// <summary>
    /// 登录用的道具仓库数据
    /// </summary>
    public static PackageModel MyPkgModel
    {
        get
        {
            if (m_myPkgModel == null)
            {
                m_myPkgModel = (GetObject("Package") as PackageModel);
            }
            return m_myPkgModel;
        }
    }

    /// <summary>
    /// 登录用的好友数据
    /// </summary>
    public static FriendModel MyFrdModel
    {
        get
        {
            if (m_myFrdModel == null)
            {
                m_myFrdModel = (GetObject("Friend") as FriendModel);
            }
            return m_myFrdModel;
        }
    }
    /// <summary>
    /// 成就
    /// </summary>
    public static AchiModel MyAchiModel
    {
        get
        {
            if (m_myAchiModel == null)
            {
                m_myAchiModel = (GetObject("Achievement") as AchiModel);
            }
            return m_myAchiModel;
        }
    }
    /// <summary>
    /// 宇航局任务
    /// </summary>
    public static TaskModel MyTaskModel{
        get {
            if (m_myTaskModel == null) {
                m_myTaskModel = (GetObject("Task") as TaskModel);
            }
            return m_myTaskModel;
        }
    }

}
