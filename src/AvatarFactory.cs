/*
 * Makes the avatar (costume) models shown in the avatar shop. The art is not shipped: an avatar is
 * a blank placeholder object with the animated child "Avatar" that AvatarmodelView plays.
 */
using UnityEngine;

public class AvatarFactory
{
    private static AvatarFactory m_instance;

    public static AvatarFactory Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new AvatarFactory();
            }
            return m_instance;
        }
    }

    public GameObject GetAvatarByID(int id)
    {
        GameObject go = new GameObject("Avatar_" + id);
        GameObject avatar = new GameObject("Avatar");
        avatar.transform.parent = go.transform;
        avatar.AddComponent<Animation>();
        return go;
    }
}
