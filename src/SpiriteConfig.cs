/*
 * SpiriteConfigData rows hold an ID, integer Probability and Multiple, a list of score ID strings,
 * and display name, avatar and remark text, all kept in a ScriptableObject array.
 */
using UnityEngine;

[System.Serializable]
public class SpiriteConfigData
{
    public int       ID;
    public int       Probability;
    public string[]  ScoreIDList;
    public int       Multiple;
    public string    AvatarName;
    public string    Name;
    public string    Remark;
}
public class SpiriteConfigDataBase: ScriptableObject
{
	public SpiriteConfigData[] _dataTable;
}
