/*
 * Shop entry for an item: its type, quantity per purchase, shop and payment kinds, price,
 * description and icon.
 */
using UnityEngine;

public class DiamondShopItemData:PkgDataBase
{

    public int ItemID;
    public string GoodsName;
    public int GoodsType;
    public int GoodsBuyNum;
    public int GoodsShopType;
    public int GoodsPayType;
    public int GoodsPrice;
    public string GoodsDesciption;
    public string GoodsIconName;
}
