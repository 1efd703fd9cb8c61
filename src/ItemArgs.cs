/*
 * Event payload holding the ItemView instance the event refers to.
 */
using UnityEngine;

public class ItemArgs : NotifyArgs
{
	public ItemView TargetView;
}
