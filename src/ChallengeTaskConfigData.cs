/*
 * Asset of weekly challenge rows, each with a task type, a condition list and a prize count list
 * stored as strings, and a description.
 */
using UnityEngine;

[System.Serializable]
public class ChallengeTaskConfigData
{
	public string	Week;
	public string	TaskType;
	public string[]	Condition;
	public string[]	prizeCount;
	public string	des;
}

public class ChallengeTaskConfigDataBase : ScriptableObject
{
	public ChallengeTaskConfigData[]	_dataTable;
}
