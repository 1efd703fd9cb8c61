/*
 * Defines NumChangeArgs, which carries one changed integer, Num.
 */
using UnityEngine;

public class NumChangeArgs : NotifyArgs
{
	public int Num;
}
