/*
 * Asset of growing skill rows: max level, per-level percent, level price and avatar name, matching
 * fields in SkillData.
 */
using UnityEngine;

[System.Serializable]
public class GrowingSkillConfigData
{
	public int	ID;
	public string	Name;
	public string	Detail;
	public int	MaxLevel;
	public float AddPercentPerLevel;
	public int	LevelPrice;
	public string AvatarName;
}

public class GrowingSkillConfigDataBase : ScriptableObject
{
	public GrowingSkillConfigData[]	_dataTable;
}
