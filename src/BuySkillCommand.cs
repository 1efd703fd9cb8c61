/*
 * Raises a growing skill one level in PackageModel after the server accepted the upgrade.
 */
public class BuySkillCommand : Command
{
    public void Execute(string skillID)
    {
        ObjectManager.MyPkgModel.UpgradeSkill(skillID);
    }
}
