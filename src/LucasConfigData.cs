/*
 * Asset of rows holding jump and horizontal speeds.
 */
using UnityEngine;

[System.Serializable]
public class LucasConfigData
{
	public int	JumpSpeed;
	public int	HorizontalSpeed;
}

public class LucasConfigDataBase : ScriptableObject
{
	public LucasConfigData[]	_dataTable;
}
