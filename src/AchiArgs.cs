/*
 * Event payload passing one AchiData record to listeners.
 */
using UnityEngine;

public class AchiArgs : NotifyArgs
{
	public AchiData Achi;
}
