/*
 * Asset holding achievement config rows: name, description, match and record types, required
 * count, reward and short name.
 */
using UnityEngine;

[System.Serializable]
public class AchiConfigData
{
	public int	ID;
	public string	Name;
	public string	Des;
	public string	MatchType;
	public string	RecordType;
	public int	CountNeed;
	public int	Reward;
	public string	SimpleName;
}

public class AchiConfigDataBase : ScriptableObject
{
	public AchiConfigData[]	_dataTable;
}
