/*
 * Asset mapping mail IDs to description text.
 */
using UnityEngine;

[System.Serializable]
public class MailInfoConfigData
{
	public string	Id;
	public string	Des;
}

public class MailInfoConfigDataBase : ScriptableObject
{
	public MailInfoConfigData[]	_dataTable;
}
