/*
 * Marks a bought avatar as owned in PackageModel and takes its price in coins.
 */
public class BuyAvatarCommand : Command
{
    public void Execute(int avatarID)
    {
        AvatarData avatar = ObjectManager.MyPkgModel.GetAvatarDataByID(avatarID);
        if (avatar != null && !avatar.IsOwn)
        {
            ObjectManager.MyPkgModel.DelCoin(avatar.AvatarPrice);
            ObjectManager.MyPkgModel.BuyAvatar(avatar);
        }
    }
}
