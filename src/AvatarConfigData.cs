/*
 * Asset of avatar config rows; NeedLevel is text here, although AvatarData holds it as an int, and
 * Skills lists skill entries as strings.
 */
using UnityEngine;

[System.Serializable]
public class AvatarConfigData
{
	public int	ID;
	public string	Name;
	public string	Icon;
	public string	AvatarName;
	public string	Detail;
	public string	NeedLevel;
	public string	CurrencyType;
	public int	Price;
	public float	ScoreAdd;
	public string[]	Skills;
}

public class AvatarConfigDataBase : ScriptableObject
{
	public AvatarConfigData[]	_dataTable;
}
