/*
 * Sends shop purchases of coins, diamonds, energy, avatars and pet eggs to UserService, and on
 * success mirrors the cost and the reward in ObjectManager.MyPkgModel. Each public action turns
 * its argument into a Hashtable, builds an integer-keyed request, registers a private response
 * handler together with an ID string, and calls RequestAction. The handler later receives that
 * string as ItemID and parses or inspects it again to decide what to add or deduct. Every handler
 * except BuyAndUseItemRespone acts only on RET_TYPE.SUCESS and then raises a notify event carrying
 * the result type. BuyAndUseItemRespone raises its event for every outcome.
 */
using System;
using System.Collections;
using System.Linq;

/// <summary>
/// 购买服务类
/// </summary>
public class BuyService : Service
{
    public BuyService()
        : base()
    { }
    /// <summary>
    /// 购买并使用药水
    /// </summary>
    /// <param name="obj"></param>
    public void BuyAndUseItemAction(object obj)
    {
        // parameters["0"] is both sent and registered as the handler's ItemID.
        // BuyAndUseItemRespone checks its first character to decide how to treat it.
        Hashtable parameters = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable request = new Hashtable();
        request.Add(0, parameters["0"].ToString());
        AddToResponeInvoker(BuyAndUseItemRespone, parameters["0"].ToString());
        Hashtable responeHashtable;
        RET_TYPE theType = RequestAction("UserService", "buyAndUseItem", request, out responeHashtable);
    }
    /// <summary>
    /// 购买人偶
    /// </summary>
    /// <param name="obj"></param>
    public void BuyAvatarrAction(object obj)
    {
        Hashtable parameters = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable request = new Hashtable();
        request.Add(0, parameters["0"].ToString());
        AddToResponeInvoker(BuyAvatarrRespone, parameters["0"].ToString());
        Hashtable responeHashtable;
        RET_TYPE theType = RequestAction("UserService", "buyAvatar", request, out responeHashtable);
    }
    /// <summary>
    /// 购买金币
    /// </summary>
    /// <param name="obj"></param>
    public void BuyCoinAction(object obj)
    {
        Hashtable parameters = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable request = new Hashtable();
        // The coin package index is sent as an int, but BuyCoinRespone switches on the original
        // string. For example, "03" parses to 3 for the request but falls to the default case in
        // the handler.
        int goodsType = int.Parse(parameters["0"].ToString());
        request.Add(0, goodsType);
        AddToResponeInvoker(BuyCoinRespone, parameters["0"].ToString());
        Hashtable responeHashtable;
        RET_TYPE theType = RequestAction("UserService", "buyCoin", request, out responeHashtable);
    }
    /// <summary>
    /// 购买钻石
    /// </summary>
    /// <param name="obj"></param>
    public void BuyDiamondAction(object obj)
    {
        Hashtable parameters = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable request = new Hashtable();
        int itemID = int.Parse(parameters["0"].ToString());
        request.Add(0, itemID);
        // Key 1 is forwarded as the raw object; the other fields are converted to strings.
        request.Add(1, parameters["1"]);
        AddToResponeInvoker(BuyDiamondRespone, parameters["0"].ToString());
        Hashtable responeHashtable;
        RequestAction("UserService", "buyDiamond", request, out responeHashtable);
    }
    /// <summary>
    /// 购买药水
    /// </summary>
    /// <param name="obj"></param>
    public void BuyItemAction(object obj)
    {
        // Any exception while building or sending the request, such as a missing "0" or "1" key,
        // is logged and not rethrown.
        try
        {
            Hashtable parameters = ObjectConvertor<object>.Object2Hashtable(obj);
            Hashtable request = new Hashtable();
            request.Add(0, parameters["0"].ToString());
            request.Add(1, parameters["1"].ToString());
            AddToResponeInvoker(BuyItemRespone, parameters["0"].ToString());
            Hashtable responeHashtable;
            RET_TYPE theType = RequestAction("UserService", "buyItem", request, out responeHashtable);
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log(ex);
        }
    }
    /// <summary>
    /// 购买体力
    /// </summary>
    /// <param name="obj"></param>
    public void BuyLifeAction(object obj)
    {
        Hashtable parameters = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable request = new Hashtable();
        // The shop entry is looked up here only to send its GoodsBuyNum as the request value. The
        // original shop ID string is registered with the handler so that BuyLifeRespone can load
        // the same entry again.
        DiamondShopItemData data = PackageFactory.GetDiamondShopItemData(int.Parse(parameters["0"].ToString()));
        int itemID = data.GoodsBuyNum;
        request.Add(0, itemID);
        AddToResponeInvoker(BuyLifeRespone, parameters["0"].ToString());
        Hashtable responeHashtable;
        RET_TYPE theType = RequestAction("UserService", "buyLife", request, out responeHashtable);
    }
    /// <summary>
    /// 兑换人偶
    /// </summary>
    /// <param name="obj"></param>
    public void ExchangeAvatarAction(object obj)
    {
        Hashtable parameters = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable request = new Hashtable();
        request.Add(0, parameters["0"].ToString());
        AddToResponeInvoker(ExchangeAvatarRespone, parameters["0"].ToString());
        Hashtable responeHashtable;
        RET_TYPE theType = RequestAction("UserService", "exchangeAvatar", request, out responeHashtable);
    }
    /// <summary>
    /// APP STORE体力收费
    /// </summary>
    /// <param name="obj"></param>
    public void ChargeStarAction(object obj)
    {
        Hashtable parameters = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable request = new Hashtable();
        request.Add(0, parameters["0"].ToString());
        // string.Empty is registered because ChargeStarRespone never reads ItemID.
        AddToResponeInvoker(ChargeStarRespone, string.Empty);
        Hashtable responeHashtable;
        RET_TYPE theType = RequestAction("UserService", "chargeStar", request, out responeHashtable);
    }
    /// <summary>
    /// 购买体力响应
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    private void ChargeStarRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            ReturnRetErrorEventArgs getMsgResult = new ReturnRetErrorEventArgs();
            getMsgResult.RetType = theType;
            RaiseEvent(NotifyEventTypes.ActionChargeStar.ToString(), getMsgResult);
        }
    }
    /// <summary>
    /// 兑换人偶响应
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    private void ExchangeAvatarRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            ReturnRetErrorEventArgs getMsgResult = new ReturnRetErrorEventArgs();
            getMsgResult.RetType = theType;
            RaiseEvent(NotifyEventTypes.ActionExchangeAvatar.ToString(), getMsgResult);
        }
    }
    /// <summary>
    /// 购买体力响应
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    private void BuyLifeRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            // The shop entry is read again from the ID string. The handler then adds GoodsBuyNum
            // energy and deducts GoodsPrice diamonds locally; for example, an entry with
            // GoodsBuyNum 5 and GoodsPrice 10 adds 5 energy and removes 10 diamonds.
            DiamondShopItemData data = PackageFactory.GetDiamondShopItemData(int.Parse(ItemID));
            ObjectManager.MyPkgModel.AddEnergy(data.GoodsBuyNum);
            ObjectManager.MyPkgModel.DelDiamond(data.GoodsPrice);
            ReturnRetErrorEventArgs getMsgResult = new ReturnRetErrorEventArgs();
            getMsgResult.RetType = theType;
            RaiseEvent(NotifyEventTypes.ActionBuyLife.ToString(), getMsgResult);
        }
    }
    /// <summary>
    /// 购买药水响应
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    private void BuyItemRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            // IDs whose first character is "4" also run BuyAvatarCommand with the parsed ID, so
            // "4012" passes 4012. ItemID must be non-empty, because Substring(0, 1) throws on an
            // empty string.
            if (ItemID.Substring(0, 1) == "4")
            {
                new BuyAvatarCommand().Execute(int.Parse(ItemID));
            }
            ReturnRetErrorEventArgs getMsgResult = new ReturnRetErrorEventArgs();
            getMsgResult.RetType = theType;
            RaiseEvent(NotifyEventTypes.ActionBuyItem.ToString(), getMsgResult);
        }
    }
    /// <summary>
    /// 购买金币响应
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    private void BuyCoinRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            // The package is chosen by the string index: "0" adds 2000 coins for 50 diamonds, "1"
            // adds 4100 for 100, "2" adds 8400 for 200, and "3" adds 26000 for 500. Any other
            // value adds zero coins and deducts nothing, yet the success event below is still
            // raised.
            switch (ItemID)
            {
                case "0":
                   
                    ObjectManager.MyPkgModel.AddCoin(2000);
                    ObjectManager.MyPkgModel.DelDiamond(50);
                    break;
                case "1":
                    
                    ObjectManager.MyPkgModel.AddCoin(4100);
                    ObjectManager.MyPkgModel.DelDiamond(100);
                    break;
                case "2":
                    
                    ObjectManager.MyPkgModel.AddCoin(8400);
                    ObjectManager.MyPkgModel.DelDiamond(200);
                    break;
                case "3":

                    ObjectManager.MyPkgModel.AddCoin(26000);
                    ObjectManager.MyPkgModel.DelDiamond(500);
                    break;
                default:
                    ObjectManager.MyPkgModel.AddCoin(0);
                    break;
            }

            ReturnRetErrorEventArgs getMsgResult = new ReturnRetErrorEventArgs();
            getMsgResult.RetType = theType;
            RaiseEvent(NotifyEventTypes.ActionBuyCoin.ToString(), getMsgResult);
        }
    }
    /// <summary>
    /// 购买钻石响应
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    private void BuyDiamondRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            // The number of diamonds added is the shop entry's GoodsBuyNum, looked up again from
            // the ID string that was registered with the request.
            DiamondShopItemData data = PackageFactory.GetDiamondShopItemData(int.Parse(ItemID));
            int diamond = data.GoodsBuyNum;
            ObjectManager.MyPkgModel.AddDiamond(diamond);
            // The revive flag is cleared before ActionRescue is raised, so a later diamond
            // purchase does not trigger the rescue again unless the flag is set anew.
            if (ReviveState.mRevive)
            {
                ReviveState.mRevive = false;
                NotifyManager.RaiseEvent(NotifyEventTypes.ActionRescue.ToString(), null);
            }
            ReturnRetErrorEventArgs getMsgResult = new ReturnRetErrorEventArgs();
            getMsgResult.RetType = theType;
            // Diamond purchases are reported to listeners through the ActionBuyCoin event.
            RaiseEvent(NotifyEventTypes.ActionBuyCoin.ToString(), getMsgResult);
        }
    }
    /// <summary>
    /// 购买人偶响应
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    private void BuyAvatarrRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            // This finds the AvatarList entry whose AvatarID equals the parsed ItemID. ItemID is
            // parsed again for each list entry inside the predicate, and SingleOrDefault throws if
            // two entries match.
            AvatarData avatar = ObjectManager.MyPkgModel.AvatarList.SingleOrDefault(delegate(AvatarData item) { return item.AvatarID == int.Parse(ItemID); });
            ObjectManager.MyPkgModel.BuyAvatar(avatar);
            ReturnRetErrorEventArgs getMsgResult = new ReturnRetErrorEventArgs();
            getMsgResult.RetType = theType;
            RaiseEvent(NotifyEventTypes.ActionBuyAvatar.ToString(), getMsgResult);
        }
    }
    /// <summary>
    /// 购买并使用药水响应
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="responeHashtable"></param>
    private void BuyAndUseItemRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            // Only IDs starting with "5" are handled as pet eggs. Other IDs change no local state
            // but still reach the event below.
            if (ItemID.Substring(0, 1) == "5")
            {

                PetEggData egg = ObjectManager.MyPkgModel.PetEggList.SingleOrDefault(delegate(PetEggData item) { return item.EggID.ToString() == ItemID; });
                // The egg's PetPrice is deducted from coins or diamonds according to its
                // PriceType, and any other PriceType deducts nothing. BuyPetCommand then receives
                // the whole reply table.
                if (egg.PriceType == PriceType.Coin)
                    ObjectManager.MyPkgModel.DelCoin(egg.PetPrice);
                else if (egg.PriceType == PriceType.Diamond)
                    ObjectManager.MyPkgModel.DelDiamond(egg.PetPrice);
                BuyPetCommand buypetCommand = new BuyPetCommand();
                buypetCommand.Execute(responeHashtable);
            }
        }
        // This event is raised outside the success check, so listeners receive failures too and
        // must inspect RetType.
        ReturnRetErrorEventArgs getMsgResult = new ReturnRetErrorEventArgs();
        getMsgResult.RetType = theType;
        RaiseEvent(NotifyEventTypes.ActionUseDragonFly.ToString(), getMsgResult);
    }
    protected override void RegisterEventHandler()
    {
    }
}
