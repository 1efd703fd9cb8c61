/*
 * Event payload naming the PhyItemView that the event concerns.
 */
using UnityEngine;

public class PhyItemArgs : NotifyArgs
{
	public PhyItemView TargetView;
}
