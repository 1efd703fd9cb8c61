/*
 * NPC rows link an integer ID and overhead name to a prefab reference, serialized into a
 * ScriptableObject array.
 */
using UnityEngine;

[System.Serializable]
public class NPCConfigData
{
    //NPC ID
    public int _NPCID;
    //NPC 头顶昵称
    public string _szName;
    //NPC Prefab
    public GameObject _NPCPrefab;
}

public class NPCConfigDataBase : ScriptableObject
{
    public NPCConfigData[] _dataTable;
}
