/*
 * Talk lines keyed by integer _SID, kept in a ScriptableObject table.
 */
using UnityEngine;

[System.Serializable]
public class NPCTalkConfigData
{
    public int    _SID;
    public string _szTalk;
}

public class NPCTalkConfigDataBase : ScriptableObject
{
    public NPCTalkConfigData[] _dataTable;
}
