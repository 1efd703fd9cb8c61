/*
 * Asset of boost item config rows carrying the level limit, price, text, icon, location object
 * name and short name that BoostData also holds.
 */
using UnityEngine;

[System.Serializable]
public class BoostItemConfigData
{
	public int	ID;
	public string	Name;
	public int	LevelLimit;
	public int	Price;
	public string	Desciption;
	public string	IconName;
	public string LocationIndex_ObjectName;
	public string	Name_Simple;
}

public class BoostItemConfigDataBase : ScriptableObject
{
	public BoostItemConfigData[]	_dataTable;
}
