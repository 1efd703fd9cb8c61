/*
 * One pet in the pet screen's sliding list: its icon object.
 */
using UnityEngine;

public class PetItemData
{
    public GameObject IconObject;
}
