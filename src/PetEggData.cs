/*
 * Record of a pet egg for sale: its type, price and price kind, owned count, and ownership and use
 * flags.
 */
using UnityEngine;

public class PetEggData:PkgDataBase
{

    public int EggID;
    public EggType MyType;
    public int OwnedNum;
    public int PetPrice;
    public string PetName;
    public string PetDetail;
    public PriceType PriceType;
    public bool IsOwn;
    public bool IsUsing;

}
