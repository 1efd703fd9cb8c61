/*
 * Builds the cream shop list once, on the first enable after network data has loaded, from the
 * package model's cream list. The rows reuse the energy-item prefab, which is loaded on first need
 * and cached. Each row is named by item ID, added to CoinItems and drawn from its data, and then
 * the table repositions.
 */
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
                CreateAnCreamShopItem(ObjectManager.MyPkgModel.CreamItemList[i]);
            }

            Table.repositionNow = true;
            m_hasInitShopData = true;
        }

    }

    void CreateAnCreamShopItem(DiamondShopItemData data)
    {
        // Only entries typed Cream get a row; any other type is skipped.
        if (data.GoodsShopType == (int)BuyItemType.Cream)
        {
            // The prefab is loaded at most once and reused for later rows.
            if (BuyCreamItem == null)
            {
                BuyCreamItem = Resources.Load("Prefabs/UIPrefabs/Buttons/BuyEnegyItem") as GameObject;
            }

            GameObject BuyCreamItemGameObject = Instantiate(BuyCreamItem) as GameObject;
            BuyCreamItemGameObject.transform.parent = Table.transform;
            BuyCreamItemGameObject.transform.localPosition = new Vector3(133.44f, 0, 0);
            BuyCreamItemGameObject.transform.localScale = new Vector3(1, 1, 1);
            BuyCreamItemGameObject.name = data.ItemID.ToString();

            DiamondShopItemView curItemView = BuyCreamItemGameObject.GetComponent<DiamondShopItemView>();
            curItemView.MyData = data;
            CoinItems.Add(curItemView);
            curItemView.SetData();
        }
    }

    private void MyReturnButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Rank, UIGameOverSubStatus.Countting);
    }

    private GameObject BuyCreamItem;
}
