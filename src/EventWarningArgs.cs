/*
 * Event payload holding a single integer PosX for the warning.
 */
using UnityEngine;

public class EventWarningArgs : NotifyArgs
{
	public int PosX;
}
