/*
 * Defines UsedItemArgs, a per-item payload: the ID, show and active flags, springName text, and
 * the count as display text.
 */
using UnityEngine;

public class UsedItemArgs : NotifyArgs
{
	/// <summary>
	/// 道具的ID号
	/// </summary>
	public int ItemID;
	/// <summary>
	/// 显示道具的 开关
	/// </summary>
	public bool Visiable;
	/// <summary>
	/// 判断道具是否激活
	/// </summary>
	public bool enable;

	public string springName;
	/// <summary>
	/// 道具的数量
	/// </summary>
	public string ItemCount;
}
