/*
 * Displays one shop entry from its DiamondShopItemData and turns a buy action into a request
 * chosen by GoodsShopType. MyData must be assigned before SetData is called, because both SetData
 * and BuyButton read it. Energy items are requested straight from the package model. Diamond items
 * raise an SDK purchase event with a text picked by item ID. Coin and unlimited-energy items first
 * compare GoodsPrice with the player's diamonds, and when the player has too few they offer a jump
 * to the diamond shop.
 */
using UnityEngine;

public class DiamondShopItemView : MonoBehaviour
{
    
    public UILabel PriceLble;
    public UILabel GoodsDescription;
    public UISprite[] NumberSprite;
    public UILabel ItemNameLable;
    public UILabel NumberLabel;
    public UISprite ItemIcon;
    public DiamondShopItemData MyData;
  
    public void SetData()
    {
        PriceLble.text = MyData.GoodsPrice.ToString();
        GoodsDescription.text = MyData.GoodsDesciption;
        ItemNameLable.text = MyData.GoodsName;
        NumberLabel.text = MyData.GoodsBuyNum.ToString();

        // Only coin and unlimited-energy items hide the count sprites and count label and take
        // their icon from the data; other types keep what the prefab shows.
        if (MyData.GoodsShopType == (int)ShopItemTypes.Money)
        {
            for (int i = 0; i < NumberSprite.Length; i++)
            {
                NumberSprite[i].gameObject.SetActive(false);
            }
            NumberLabel.gameObject.SetActive(false);
            ItemIcon.spriteName = MyData.GoodsIconName;
        }

        else if (MyData.GoodsShopType == (int)ShopItemTypes.Energy_Unlimit)
        {
            for (int i = 0; i < NumberSprite.Length; i++)
            {
                NumberSprite[i].gameObject.SetActive(false);
            }
            NumberLabel.gameObject.SetActive(false);
            ItemIcon.spriteName = MyData.GoodsIconName;
        }
    }
    private void BuyButton()
    {
        if (MyData.GoodsShopType == (int)ShopItemTypes.Energy)
        {
            ObjectManager.MyPkgModel.RqtBuyLife(MyData.ItemID.ToString());
        }
        else if (MyData.GoodsShopType == (int)ShopItemTypes.Diamond)
        {
            UITipsPopArgs args = new UITipsPopArgs();
            // Maps five diamond item IDs to a fixed text sent with the purchase event; for example
            // 5001008 sends "6", and any other ID sends an empty string.
            switch (MyData.ItemID)
            {
               case 5001006:
                       args.Text = 2.ToString();
                       break;
               case 5001007:
                       args.Text = 3.ToString();
                       break;
               case 5001008:
                       args.Text = 6.ToString();
                       break;
               case 5001009:
                       args.Text = 15.ToString();
                       break;
               case 5001010:
                       args.Text = 30.ToString();
                       break;
               default:
                       args.Text = string.Empty;
                       break;
            }
            NotifyManager.RaiseEvent(SDK.Purchase.ToString(), args);
        }
        else if (MyData.GoodsShopType == (int)ShopItemTypes.Money)
        {
            string goodIndex = "0";
            // Converts coin item IDs 5001101 to 5001104 into index strings "0" to "3"; 5001103
            // becomes "2", and an unknown ID falls back to "0".
            switch (MyData.ItemID)
            {
               case 5001101: goodIndex = "0"; break;
               case 5001102: goodIndex = "1"; break;
               case 5001103: goodIndex = "2"; break;
               case 5001104: goodIndex = "3"; break;
               default: goodIndex = "0"; break;
            }
            // A price equal to the balance is enough; only a strictly larger price brings up the
            // prompt.
            if (MyData.GoodsPrice <= ObjectManager.MyPkgModel.Diamond)
            {
                ObjectManager.MyPkgModel.RqtBuyCoin(goodIndex);
            }
            else
            {
                //diamond is not enough, ask if to buy it
                SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(delegate
                {
                    SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.DiamondShop, UIGameOverSubStatus.Countting);
                }), null,  "钻石不足\r\n\r\n是否购买？", "购买钻石");
            }
        }

        else if (MyData.GoodsShopType == (int)ShopItemTypes.Energy_Unlimit)
        {

            // Same balance check and prompt as the coin branch, but the request carries the item
            // ID itself rather than an index.
            if (MyData.GoodsPrice <= ObjectManager.MyPkgModel.Diamond)
            {
                ObjectManager.MyPkgModel.RqtBuyCream(MyData.ItemID.ToString());
            }
            else
            {
                //diamond is not enough, ask if to buy it
                
                SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(delegate
                {
                    SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.DiamondShop, UIGameOverSubStatus.Countting);
                }), null,  "钻石不足\r\n\r\n是否购买？", "购买钻石");
            }
        }
    }
}
