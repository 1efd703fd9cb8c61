/*
 * Makes the 3-D pet shown by the pet notices. The pet art is not shipped: a pet is a blank
 * placeholder object named after the pet's avatar.
 */
using UnityEngine;

public class PetViewFactory
{
    private static PetViewFactory m_instance;

    public static PetViewFactory Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new PetViewFactory();
            }
            return m_instance;
        }
    }

    public GameObject CreatPet(PetModel model)
    {
        GameObject pet = new GameObject(string.IsNullOrEmpty(model.AvatarName) ? "Pet" : model.AvatarName);
        pet.AddComponent<Animation>();
        return pet;
    }

    /// <summary>
    /// Better pets show bigger: quality 1 keeps scale 1, each further star adds a tenth.
    /// </summary>
    public Vector3 ScalePetByQuality(PetData data)
    {
        float scale = 1f + 0.1f * (data.Quality > 1 ? data.Quality - 1 : 0);
        return new Vector3(scale, scale, 1f);
    }
}
