/*
 * Maps NPC IDs to a function description string in a ScriptableObject table.
 */
using UnityEngine;

[System.Serializable]
public class NPCSpecialConfigData
{
    public int _NPCID;
    public string _FunctionDesc;
}

public class NPCSpecialConfigDataBase : ScriptableObject
{
    public NPCSpecialConfigData[] _dataTable;
}
