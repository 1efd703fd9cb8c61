/*
 * Avatar record for display and purchase: price, required level, ownership and use flags, score
 * bonus, and its skills with their detail texts.
 */
using System.Collections.Generic;
using UnityEngine;

public class AvatarData:PkgDataBase
{

    public int AvatarID;
    public string Name;
    public string AvatarName;
    public string AvatarDetail;
    public int AvatarPrice;
    public int NeedLevel;
    public bool IsOwn;
    public bool IsUsing;
    public float ScoreAdd;
    public List<string> SkilDetails;
    public List<AbilitySkillData> Skills;
}
