using System.Collections.Generic;
using UnityEngine;
using JsonFx.Json;


public class BuyCreamView : View
{

    public UITable Table;
    private bool hasRegist;

    private bool m_hasInitShopData;


    public List<DiamondShopItemView> CoinItems;

    void OnEnable()
    {
        if (Service.HasLoadNetData && !m_hasInitShopData)
        {
            for (int i = 0; i < ObjectManager.MyPkgModel.CreamItemList.Count; i++)
            {
                CreateAnCoinShopItem(ObjectManager.MyPkgModel.CreamItemList[i]);
            }

            Table.repositionNow = true;
            m_hasInitShopData = true;
        }

    }

    void CreateAnCoinShopItem(DiamondShopItemData data)
    {
        if (data.GoodsShopType == (int)BuyItemType.Cream)
        {
            if (BuyCoinItem == null)
            {
                BuyCoinItem = Resources.Load("Prefabs/UIPrefabs/Buttons/BuyEnegyItem") as GameObject;
            }

            GameObject BuyCoinItemGameObject = Instantiate(BuyCoinItem) as GameObject;
            BuyCoinItemGameObject.transform.parent = Table.transform;
            BuyCoinItemGameObject.transform.localPosition = new Vector3(133.44f, 0, 0);
            BuyCoinItemGameObject.transform.localScale = new Vector3(1, 1, 1);
            BuyCoinItemGameObject.name = data.ItemID.ToString();

            DiamondShopItemView curItemView = BuyCoinItemGameObject.GetComponent<DiamondShopItemView>();
            curItemView.MyData = data;
            CoinItems.Add(curItemView);
            curItemView.SetData();
        }
    }

    private void MyReturnButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Rank, UIGameOverSubStatus.Countting);
    }

    private GameObject BuyCoinItem;
}
