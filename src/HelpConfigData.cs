/*
 * Asset of help entries, each with a name, text, HelpType, icon and picture name.
 */
using UnityEngine;

[System.Serializable]
public class HelpConfigData
{
	public int	ID;
	public string	Name;
	public string	Contents;
	public HelpType	Type;
	public string	IconName;
	public string	PictureName;
}

public class HelpConfigDataBase : ScriptableObject
{
	public HelpConfigData[]	_dataTable;
}
