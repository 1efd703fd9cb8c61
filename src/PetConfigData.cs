/*
 * Asset of pet config rows. PetData reads each bonus as a base value plus PetLevel times its
 * Update step. FeverAdd pairs with FeverUpdate, ExtraAdd with ExtraUpdate, CloneNum with
 * CloneNumUpdate and CloneTime with CloneTimeUpdate.
 */
using UnityEngine;

[System.Serializable]
public class PetConfigData
{
	public int	ID;
	public int	Interval;
	public int	Floor;
	public string[]	ItemPro;
	public string[]	ItemList;
	public string	IconName;
	public string	AvatarName;
	public string	Name;
	public string	Remark;
	public int	Quality;
	public float	FeverAdd;
	public float	FeverUpdate;
	public float	ExtraAdd;
	public float	ExtraUpdate;
	public float	CloneNum;
	public float	CloneNumUpdate;
	public float	CloneTime;
	public float	CloneTimeUpdate;
	public string[]	Consts;

}

public class PetConfigDataBase : ScriptableObject
{
	public PetConfigData[]	_dataTable;
}
