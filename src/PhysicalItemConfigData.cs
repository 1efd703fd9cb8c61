/*
 * Config row for physical items: preload count, move time, speed gains and attenuation, start and
 * end points, avatar name and a breakable flag.
 */
using UnityEngine;

[System.Serializable]
public class PhysicalItemConfigData
{
	public int	ID;
	public int	PreLoadCount;
	public float	MoveTime;
	public int	SpeedAddX;
	public int	SpeedAddY;
	public float	SpeedAttenuation;
	public Vector3	StartPoint;
	public Vector3	EndPoint;
	public string	AvatarName;
	public bool Breakable;
}
