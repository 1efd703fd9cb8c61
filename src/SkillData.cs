/*
 * Upgradeable skill record whose price and detail text depend on its current level.
 */
using UnityEngine;

public class SkillData:PkgDataBase
{
    public int SkillID;
    public int CurrentLevel;
    public float AddPercentPerLevel;
    public int maxLevel;
    public int BasePrice;
    public string SkillName;
    /// <summary>
    /// BasePrice times the next level, capped at maxLevel; with a BasePrice of 100, level 2 and a
    /// maximum of 5 this is 300, and at level 5 it stays 500.
    /// </summary>
    public int LevelUpPrice
    {
        get
        {
            if (CurrentLevel < maxLevel)
            {
                return BasePrice * (CurrentLevel + 1);
            }
            return BasePrice * maxLevel;
        }
    }
    string m_skillDetail;
    /// <summary>
    /// The stored text is a format string whose {0} receives CurrentLevel * AddPercentPerLevel, for
    /// example 3 * 0.05 = 0.15.
    /// </summary>
    public string SkillDetail 
    {
        get 
        {
            return string.Format(m_skillDetail, CurrentLevel * AddPercentPerLevel);
        }
        set 
        { 
            m_skillDetail=value;
        }
    }
    public string AvatarName;
}
