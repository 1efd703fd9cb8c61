/*
 * Shows the energy shop and two counters of energy received from friends. On each enable after
 * network data has loaded, both counters are refreshed, but the shop rows are built only the first
 * time, from Energy-typed entries in the package model's energy list. The friend button asks the
 * package model for the friend list, and the other buttons switch the main view sub-state.
 */
using System.Collections.Generic;
using UnityEngine;
using JsonFx.Json;


public class BuyEnegyView : View
{

    public UITable Table;
    private bool hasRegist;
    private bool m_hasInitShopData;
    public List<DiamondShopItemView> EnergyItems;
    public UILabel TipBeSendLabel;
    public UILabel TipAskLabe;

    void OnEnable()
    {
        if (!hasRegist)
        {
            RegistEvent();
            hasRegist = true;
        }

        if (Service.HasLoadNetData)
        {
            if (!m_hasInitShopData)
            {
                for (int i = 0; i < ObjectManager.MyPkgModel.EnergyItemList.Count; i++)
                {
                    CreateAnEnegyShopItem(ObjectManager.MyPkgModel.EnergyItemList[i]);
                }

                Table.repositionNow = true;
                m_hasInitShopData = true;
            }
            // Unlike the rows, the counters are rewritten on every enable, so they show the
            // current model values. The /10 denominator is fixed text.
            TipBeSendLabel.text = "被赠送体力：" + ObjectManager.MyPkgModel.RecSendEnergy + "/10";
            TipAskLabe.text = "已索要体力：" + ObjectManager.MyPkgModel.RecAskEnergy + "/10";
        }
    }

    void CreateAnEnegyShopItem(DiamondShopItemData data)
    {
        if (data.GoodsShopType == (int)BuyItemType.Energy)
        {
            if (BuyEnegyItem == null)
            {
                BuyEnegyItem = Resources.Load("Prefabs/UIPrefabs/Buttons/BuyEnegyItem") as GameObject;
            }

            GameObject BuyEnegyItemGameObject = Instantiate(BuyEnegyItem) as GameObject;
            BuyEnegyItemGameObject.transform.parent = Table.transform;
            BuyEnegyItemGameObject.transform.localPosition = new Vector3(133.44f, 0, 0);
            BuyEnegyItemGameObject.transform.localScale = new Vector3(1, 1, 1);
            // Unlike the other shop lists, rows here are named by goods name rather than item ID,
            // so two goods with the same name give objects with the same name.
            BuyEnegyItemGameObject.name = data.GoodsName;

            DiamondShopItemView curItemView = BuyEnegyItemGameObject.GetComponent<DiamondShopItemView>();
            curItemView.MyData = data;
            EnergyItems.Add(curItemView);
            curItemView.SetData();
        }
    }

    private void MyReturnButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Rank, UIGameOverSubStatus.Countting);
    }

    private void GetEnergyFromFrd()
    {
        ObjectManager.MyPkgModel.RqtFriendList();
    }

    private void GameBeginButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
    }

    private GameObject BuyEnegyItem;

    private void RegistEvent()
    {
    }
}
