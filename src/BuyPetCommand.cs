/*
 * Applies the buyAndUseItem reply: the hatched pet ("petid", level 1) joins the pet list; an egg
 * kept instead ("eggid") adds to that egg's count.
 */
using System.Collections;

public class BuyPetCommand : Command
{
    public void Execute(Hashtable info)
    {
        if (info.ContainsKey("petid"))
        {
            ObjectManager.MyPkgModel.AddPet(PackageFactory.GetPetData(int.Parse(info["petid"].ToString()), 1));
        }
        if (info.ContainsKey("eggid"))
        {
            int eggID = int.Parse(info["eggid"].ToString());
            PetEggData egg = ObjectManager.MyPkgModel.PetEggList.Find(item => item.EggID == eggID);
            if (egg != null)
            {
                ObjectManager.MyPkgModel.AddPetEgg(egg);
            }
        }
    }
}
