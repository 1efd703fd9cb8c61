/*
 * A task table row: description text, match and record kinds stored as strings, a required count,
 * base and reward integers, and a short description, held in a ScriptableObject array asset.
 */
using UnityEngine;

[System.Serializable]
public class TaskConfigData
{
    public int             ID;
    public string          Des;
    public string          MatchType;       /*0为事件，1为物体*/
    public string          RecordType;      /*Totle，Power，Trick，Coin*/
    public int             CountNeed;
    public int             Base;
    public int             Reward;
    public string          Simple_des;
}
public class TaskConfigDataBase: ScriptableObject
{
	public TaskConfigData[] _dataTable;
}
