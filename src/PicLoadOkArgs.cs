/*
 * Pairs an NGUI UIAtlas with a name string for a finished picture load.
 */
using UnityEngine;

public class PicLoadOKArgs : NotifyArgs
{
	public UIAtlas Atlas;
	public string Name;
}
