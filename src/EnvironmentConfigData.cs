/*
 * Asset holding environment rows, each with a single integer Grivaty value.
 */
using UnityEngine;

[System.Serializable]
public class EnvironmentConfigData
{
	public int	Grivaty;
}

public class EnvironmentConfigDataBase : ScriptableObject
{
	public EnvironmentConfigData[]	_dataTable;
}
