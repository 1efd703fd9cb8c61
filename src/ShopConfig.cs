/*
 * Shop goods rows pair a string ID, name, description and icon with integer type, count, store,
 * pay type and price codes, held in a ScriptableObject array.
 */
using UnityEngine;

[System.Serializable]
public class ShopConfigData
{
    public string GoodsID;
    public string GoodsName;
    public int GoodsType;
    public int GoodsNum;
    public int StoreType;
    public int PayType;
    public int price;
    public string des;
    public string IconName;
}
public class ShopConfigDataBase: ScriptableObject
{
    public ShopConfigData[] _dataTable;
}
