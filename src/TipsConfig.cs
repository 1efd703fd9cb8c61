/*
 * Tip text rows with string IDs, serialized into a ScriptableObject table.
 */
using UnityEngine;

[System.Serializable]
public class TipsConfigData
{
	public string      ID;
    public string      Content;	
}
public class TipsConfigDataBase: ScriptableObject
{
	public TipsConfigData[] _dataTable;
}
