/*
 * Event payload identifying a boost by its integer BoostID alone.
 */
using UnityEngine;

public class BoostArgs : NotifyArgs
{
	public int BoostID;
}
