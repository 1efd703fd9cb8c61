/*
 * Asset of item rows: preload count, X and Y speeds, coin value, duration and avatar name.
 */
using UnityEngine;

[System.Serializable]
public class ItemConfigData
{
	public int	ID;
	public int	PreLoadCount;
	public int	SpeedX;
	public int	SpeedY;
	public int	CoinValue;
	public int	Duration;
	public string	AvatarName;
}

public class ItemConfigDataBase : ScriptableObject
{
	public ItemConfigData[]	_dataTable;
}
