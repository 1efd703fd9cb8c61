/*
 * Carries two integer times: the current one and TimeLastNotFull.
 */
using UnityEngine;
/// <summary>
/// Energy change args.
/// </summary>
public class ActionClockArgs : NotifyArgs
{
	public int TimeCurrent;
	public int TimeLastNotFull;
}
