/*
 * Event payload carrying one Vector3 position, Pos, for the theme event.
 */
using UnityEngine;

public class EventThemeArgs : NotifyArgs
{
	public Vector3 Pos;
}
