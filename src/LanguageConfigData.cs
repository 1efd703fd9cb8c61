/*
 * Asset mapping text IDs to ContentSC strings.
 */
using UnityEngine;

[System.Serializable]
public class LanguageConfigData
{
	public string	ID;
	public string	ContentSC;
}

public class LanguageConfigDataBase : ScriptableObject
{
	public LanguageConfigData[]	_dataTable;
}
