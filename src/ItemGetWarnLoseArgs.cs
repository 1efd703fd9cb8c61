/*
 * Event payload carrying only the ItemTypes value of the affected item.
 */
using System;
using UnityEngine;

public class ItemGetWarnLoseArgs : NotifyArgs
{
	public ItemTypes Type;
}
