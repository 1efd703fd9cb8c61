/*
 * Name rows, each an integer ID with three name strings, stored in a ScriptableObject table.
 */
using UnityEngine;

[System.Serializable]
public class UserNameData
{
	public int      ID;
	public string   Name1	;
	public string   Name2	;
	public string   Name3	;
}
public class UserNameDataBase: ScriptableObject
{
	public UserNameData[] _dataTable;
}
