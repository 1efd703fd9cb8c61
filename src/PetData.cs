/*
 * Pet record whose bonuses are computed on every read from the pet's level and the matching
 * PetConfigData fetched from ConfigManager. Each bonus is a config base value plus PetLevel times
 * a per-level step.
 */
using UnityEngine;

public class PetData:PkgDataBase
{

    public string SortName;
    public int PetID;
    public string PetName;
    public string PetDetail;
    public int Quality;
    public bool IsUsing;
    public string AvatarName;
    public string IconName;
    public int PetLevel;
    public string[] consts;
    public string Remark;
    public int Interval;
    /// <summary>
    /// The sum is scaled by 100 and truncated; a base of 0.1 and a step of 0.05 at level 2 give
    /// 0.2, which becomes 20.
    /// </summary>
    public int ExtraAdd
    {
        get
        {
            PetConfigData config = ConfigManager.Instance.GetPetByID(PetID);
            float addValue = (config.ExtraAdd + PetLevel * config.ExtraUpdate)*100; 
            return (int)addValue;
        }
    }
    public int CloneNum
    {
        get 
        {
            PetConfigData config = ConfigManager.Instance.GetPetByID(PetID);
            // The cast truncates toward zero, so 1.5 clones count as 1.
            return (int)(config.CloneNum + PetLevel * config.CloneNumUpdate);
        }
    }
    public float CloneTimePct
    {
        get
        {
            PetConfigData config = ConfigManager.Instance.GetPetByID(PetID);
            return config.CloneTime + PetLevel * config.CloneTimeUpdate;
        }
    }

    public string SkillDetail
    {
        get
        {
            // With no clones the fixed locked text is returned; otherwise the duration is
            // CloneTimePct times the fever time of ObjectManager.MyLucasModel.
            if (CloneNum == 0)
            {
                return "尚未解锁";
            }
            else
            {
                return "时空穿越时，出现" + CloneNum + "个分身，持续" + (CloneTimePct * ObjectManager.MyLucasModel.MyFeverTime) + "秒";
            }
        }
    }

    public float FeverAdd
    {
        get
        {
            PetConfigData config = ConfigManager.Instance.GetPetByID(PetID);
            return config.FeverAdd + PetLevel * config.FeverUpdate;
        }
    }
}
