/*
 * Skill rows hold an integer ID, a name, a description, an icon, a SkillType value and free-form
 * string parameters, stored as a ScriptableObject array.
 */
using UnityEngine;

[System.Serializable]
public class SkillConfigData
{
    public int SkillID;
    public string SkillName;
    public string SkillDescription;
    public string IconName;
    public SkillType SkillType;
    public string[] SkillParam;
}

public class SkillConfigDataBase: ScriptableObject
{
    public SkillConfigData[] _dataTable;
}
