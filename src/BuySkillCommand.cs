/*
 * Takes the upgrade's price in coins and raises a growing skill one level in PackageModel after
 * the server accepted the upgrade.
 */
public class BuySkillCommand : Command
{
    public void Execute(string skillID)
    {
        SkillData skill = ObjectManager.MyPkgModel.SkillList.Find(item => item.SkillID.ToString() == skillID);
        if (skill != null)
        {
            ObjectManager.MyPkgModel.DelCoin(skill.LevelUpPrice);
        }
        ObjectManager.MyPkgModel.UpgradeSkill(skillID);
    }
}
