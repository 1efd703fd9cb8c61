/*
 * Boost item record with price, owned count and level limit, plus an IsUnlock check against the
 * player's level.
 */
using UnityEngine;

public class BoostData:PkgDataBase
{
    public int ID;
    public string Name;
    public string Name_Simple;
    public int OwnCount;
    public int Price;
	public int LevelLimit;
    public string Desciption;
    string m_iconName;
    public string LocationIndex_ObjectName;

    /// <summary>
    /// True when LevelLimit exceeds the level in ObjectManager.MyPkgModel; with a limit of 5 it is
    /// true at level 3 and false at level 5.
    /// </summary>
    public bool IsUnlock
    {
        get
        {
            return LevelLimit > ObjectManager.MyPkgModel.Level;
        }
    }

    public string IconName 
    {
        get 
        {
            return m_iconName;
        }
        set 
        {
            m_iconName = value;
        }
    }
}
