/*
 * Asset holding ad config rows, each with an ID, an ADType and content text.
 */
using UnityEngine;

[System.Serializable]
public class ADConfigData
{
	public int	ID;
	public ADType Type;
	public string Content;
}

public class ADConfigDataBase : ScriptableObject
{
	public ADConfigData[]	_dataTable;
}
