/*
 * Event payload reporting a Lucas position as a single integer.
 */
using UnityEngine;

public class LucasPosChangeArgs : NotifyArgs
{
	public int LucasPos;
}
