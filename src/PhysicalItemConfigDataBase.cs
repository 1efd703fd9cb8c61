/*
 * Holds PhysicalItemConfigData rows as a ScriptableObject asset's serialized array.
 */
using UnityEngine;

public class PhysicalItemConfigDataBase : ScriptableObject
{
    public PhysicalItemConfigData[] _dataTable;
}
