/*
 * Builds the diamond shop list once, on the first enable after network data has loaded, from the
 * Diamond-typed entries in the package model's diamond list. Each row is an instance of a lazily
 * loaded, cached prefab that is parented to DiamondTable, named by item ID and drawn from its
 * data. The return button invokes the cancel callback assigned to this view.
 */
using System.Collections.Generic;
using UnityEngine;
using JsonFx.Json;

public class GameDiamondShopView : View
{
    public UITable DiamondTable;
    public UITable PowerTable;
    public CancelButton cancel;

    public List<DiamondShopItemView> DiamondItems;
    private bool hasRegist;
    private bool m_hasInitShopData;
    private GameObject BuyDiamondItem;

    void OnEnable()
    {
        if (!hasRegist)
        {
            hasRegist = true;
        }

        if (Service.HasLoadNetData && !m_hasInitShopData)
        {
            for (int i = 0; i < ObjectManager.MyPkgModel.DiamondItemList.Count; i++ )
            {
                CreateAnDiamondShopItem(ObjectManager.MyPkgModel.DiamondItemList[i]);
            }
            
            // Both tables are asked to reposition, although rows are added only to DiamondTable.
            PowerTable.repositionNow = true;
            DiamondTable.repositionNow = true;
            m_hasInitShopData = true;
        }
    }

    /// <summary>
    /// Makes the diamond table visible once, when the component first starts.
    /// </summary>
    private void Start()
    {
        DiamondTable.gameObject.SetActive(true);
    }

    void CreateAnDiamondShopItem(DiamondShopItemData data)
    {
        // Goods of any other type produce no row.
        if (data.GoodsShopType == (int)BuyItemType.Diamond)
        {
            if (BuyDiamondItem == null)
            {
                BuyDiamondItem = Resources.Load("Prefabs/UIPrefabs/Buttons/BuyDiamondItem") as GameObject;
            }
            GameObject BuyDiamondItemGameObject = Instantiate(BuyDiamondItem) as GameObject;
            BuyDiamondItemGameObject.transform.parent = DiamondTable.transform;
            BuyDiamondItemGameObject.transform.localPosition = new Vector3(133.44f, 0, 0);
            BuyDiamondItemGameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

            BuyDiamondItemGameObject.name = data.ItemID.ToString();
            DiamondShopItemView curItemView = BuyDiamondItemGameObject.GetComponent<DiamondShopItemView>();
            curItemView.MyData = data;
            DiamondItems.Add(curItemView);
            curItemView.SetData();
        }
    }

    private void MyReturnButton()
    {
        cancel.Invoke();
    }
}
