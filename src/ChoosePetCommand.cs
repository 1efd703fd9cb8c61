/*
 * Makes the given pet the one in use in PackageModel after the server accepted the choice.
 */
public class ChoosePetCommand : Command
{
    public void Execute(string petID)
    {
        PetData pet = ObjectManager.MyPkgModel.PetList.Find(item => item.PetID.ToString() == petID);
        if (pet != null)
        {
            ObjectManager.MyPkgModel.ChoosePet(pet);
        }
    }
}
