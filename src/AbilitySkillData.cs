/// <summary>
/// Describes one skill: its ID, display texts, icon, SkillType and string parameters.
/// </summary>
public class AbilitySkillData
{

    public int SkillID;
    public string SkillName;
    public string SkillDescription;
    public string IconName;
    public SkillType SkillType;
    public string[] SkillParam;


}
