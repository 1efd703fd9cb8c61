/*
 * Applies the buyAndUseItem reply: the hatched pet ("petid" at "level") joins the pet list, or,
 * when already owned, takes that level with the pet-level-up notice; the cream left ("cream") is
 * what the egg cost in cream; an egg kept instead ("eggid") adds to that egg's count.
 */
using System.Collections;

public class BuyPetCommand : Command
{
    public void Execute(Hashtable info)
    {
        PackageModel pkg = ObjectManager.MyPkgModel;
        if (info.ContainsKey("cream"))
        {
            pkg.DelCream(pkg.Cream - int.Parse(info["cream"].ToString()));
        }
        if (info.ContainsKey("petid"))
        {
            int level = info.ContainsKey("level") ? int.Parse(info["level"].ToString()) : 1;
            PetData pet = PackageFactory.GetPetData(int.Parse(info["petid"].ToString()), level);
            PetData owned = pkg.PetList.Find(item => item.PetID == pet.PetID);
            if (owned == null)
            {
                pkg.AddPet(pet);
            }
            else
            {
                owned.PetLevel = level;
                RaiseEvent(NotifyEventTypes.ActionPetLevelUp.ToString(), new PetLevelUpEventArgs() { ThePetData = owned });
            }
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
