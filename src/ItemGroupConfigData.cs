/*
 * Asset of item group layouts: an addition value, a bounding box given by top-left and
 * bottom-right points, and child positions.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ItemGroupConfigData
{
	public int	ID;
	public int	Addition;
	public Vector2	TopLeftPoint;
	public Vector2	BottomRightPoint;
	public string	Name;
	public List<Vector3>	ChildrenPos;
}

public class ItemGroupConfigDataBase : ScriptableObject
{
	public ItemGroupConfigData[]	_dataTable;
}
