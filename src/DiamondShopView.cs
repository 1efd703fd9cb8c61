/*
 * A shop screen that toggles between a diamond panel and an energy panel and fills the diamond
 * table from the package model. OnEnable registers the two notify handlers once. After network
 * data has loaded, it builds the item views a single time and does not rebuild them later. Panels
 * switch at once through the Set methods, which the notify events drive. The button coroutines
 * switch them in two steps instead: they show the target panel first and hide the other one after
 * a short wait.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Common;

public class DiamondShopView : View
{
    public UITable DiamondTable;
    public UITable PowerTable;
    public List<DiamondShopItemView> EnergyItems;
    public List<DiamondShopItemView> DiamondItems;
    public UISprite MoneyPanelBackGround;
    public UISprite PowerPanelBackGround;
    public GameObject MoneyButton;
    public GameObject PowerButton;
    public UILabel MoneyTitle;
    public UILabel PowerTitle;
    /// <summary>
    /// Ensures RegistEvent runs only on the first enable.
    /// </summary>
    private bool hasRegist = false;
    /// <summary>
    /// Set after the first build; while false, each enable tries again once Service.HasLoadNetData
    /// is true.
    /// </summary>
    private bool m_hasInitShopData = false;

    /// <summary>
    /// Cached after the first diamond item, so Resources.Load runs at most once while it stays
    /// loaded.
    /// </summary>
    private GameObject BuyDiamondItem;

    void OnEnable()
    {
        if (!hasRegist)
        {
            RegistEvent();
            hasRegist = true;
        }
        // Every model entry is passed, but CreateAnDiamondShopItem skips all but Diamond types;
        // both tables are then flagged to reposition on their next update.
        if (Service.HasLoadNetData && !m_hasInitShopData)
        {
            for (int i = 0; i < ObjectManager.MyPkgModel.DiamondItemList.Count; i++)
            {
				CreateAnDiamondShopItem(ObjectManager.MyPkgModel.DiamondItemList[i]);
            }
			PowerTable.repositionNow = true;
			DiamondTable.repositionNow = true;
            m_hasInitShopData = true;
        } 
    }

    void Start()
    {
		DiamondTable.gameObject.SetActive(true);
    }

	void CreateAnDiamondShopItem(DiamondShopItemData data)
	{
		// Only Diamond-type entries get a view; energy, coin and other types are ignored here.
		if(data.GoodsShopType == (int)ShopItemTypes.Diamond){
			if(BuyDiamondItem == null)
			{
				BuyDiamondItem = (GameObject)Resources.Load("Prefabs/UIPrefabs/Buttons/BuyDiamondItem");
			}
			
			GameObject NewItem = (GameObject)Instantiate(BuyDiamondItem);
			NewItem.transform.parent = DiamondTable.transform;
			NewItem.transform.localPosition = new Vector3(133.44f,0f,0f);
			NewItem.transform.localScale = new Vector3(1f,1f,1f);
			// Each row is named after its item ID, so rows can be told apart in the hierarchy.
			NewItem.name = data.ItemID.ToString();

			DiamondShopItemView itemView = NewItem.GetComponent<DiamondShopItemView>();
			itemView.MyData = data;
			DiamondItems.Add(itemView);
			// MyData is assigned first because SetData reads it.
			itemView.SetData();
		}
	}
	
    void MyReturnButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Rank, UIGameOverSubStatus.Countting);
    }

    void MyDiamondButton()
    {
        StartCoroutine(IEDiamondButton());
    }

    public void SetBuyDiamond()
    {
        MoneyTitle.gameObject.SetActive(true);
        PowerButton.SetActive(true);
        DiamondTable.gameObject.SetActive(true);
        MoneyPanelBackGround.gameObject.SetActive(true);

        PowerTitle.gameObject.SetActive(false);
        PowerTable.gameObject.SetActive(false);
        MoneyButton.SetActive(false);
        PowerPanelBackGround.gameObject.SetActive(false);
    }

	/// <summary>
	/// Shows the diamond parts, then hides the energy parts after 0.01 seconds, so for that moment
	/// both panels are active.
	/// </summary>
	IEnumerator IEDiamondButton()
	{
		MoneyTitle.gameObject.SetActive(true);
		PowerButton.SetActive(true);
        DiamondTable.gameObject.SetActive(true);
		MoneyPanelBackGround.gameObject.SetActive(true);
		
		yield return new WaitForSeconds(0.01f);
		
		PowerTitle.gameObject.SetActive(false);
		PowerTable.gameObject.SetActive(false);
		MoneyButton.SetActive(false);
		PowerPanelBackGround.gameObject.SetActive(false);
	}

    void MyPowerButton()
    {
        StartCoroutine(IEPowerButton());
    }
    public void SetBuyEnergy()
    {
        PowerTitle.gameObject.SetActive(true);
        PowerTable.gameObject.SetActive(true);
        PowerTitle.gameObject.SetActive(true);
        MoneyButton.SetActive(true);
        PowerPanelBackGround.gameObject.SetActive(true);

        MoneyTitle.gameObject.SetActive(false);
        DiamondTable.gameObject.SetActive(false);
        PowerButton.SetActive(false);
        MoneyPanelBackGround.gameObject.SetActive(false);
    }
	
	/// <summary>
	/// Mirror of IEDiamondButton: energy parts are shown first and the diamond parts hidden after
	/// the 0.01-second wait.
	/// </summary>
	IEnumerator IEPowerButton()
	{
		PowerTitle.gameObject.SetActive(true);
		PowerTable.gameObject.SetActive(true);
		PowerTitle.gameObject.SetActive(true);
		MoneyButton.SetActive(true);
		PowerPanelBackGround.gameObject.SetActive(true);

		yield return new WaitForSeconds(0.01f);
		
		MoneyTitle.gameObject.SetActive(false);
		DiamondTable.gameObject.SetActive(false);
		PowerButton.SetActive(false);
		MoneyPanelBackGround.gameObject.SetActive(false);
	}

    /// <summary>
    /// Notify handler; the event arguments are not read.
    /// </summary>
    void ToBuyEnergyEvent(NotifyArgs e)
    {
        SetBuyEnergy();
    }

    void ToBuyDiamondEvent(NotifyArgs e)
    {
        SetBuyDiamond();
    }

    void GameBeginButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
    }


    private void RegistEvent()
    {
        AddEventHandler(NotifyEventTypes.UIDiamondViewBuyEnergy.ToString(), ToBuyEnergyEvent);
        AddEventHandler(NotifyEventTypes.UIDiamondViewBuyDiamond.ToString(), ToBuyDiamondEvent);
    }

}
