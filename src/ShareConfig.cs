/*
 * A serializable share row with ID, Tittle and Context strings, kept in a ScriptableObject table
 * asset.
 */
using UnityEngine;

[System.Serializable]
public class ShareConfigData
{
	public string      ID;
    public string      Tittle;
    public string      Context;	
}
public class ShareConfigDataBase: ScriptableObject
{
	public ShareConfigData[] _dataTable;
}
