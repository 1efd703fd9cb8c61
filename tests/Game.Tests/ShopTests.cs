/*
 * J6 energy shop, J7 coin shop, J8 diamond shop, J9 cream shop, J10 in-game diamond shop and revive
 * offer, J11 energy counters, J22 the revive top-up: through the example's start.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the energy, coin, cream and diamond shops, the revive offer, the in-game diamond shop and
/// the top-up that revives. Each case starts the game, often with a set number of server diamonds,
/// presses buy buttons through Do, and compares labels with the Player values afterwards. Diamonds
/// are added only when SDKManager reports a completed purchase; a click alone adds none.
/// </summary>
public class ShopTests : GameTest
{
    /// <summary>Starts the game with the server holding the given diamonds at login.</summary>
    private static void StartWithDiamonds(int diamonds)
    {
        GameHost.Start();
        // Diamonds are set after the start and before the run that finishes login, so login loads
        // them.
        Player.Diamond = diamonds;
        Engine.Run(3f);
        Assert.Equal(diamonds.ToString(), Label("MainView/DiamondLable"));
    }

    [Fact]
    public void EnergyShopSellsEnergyForDiamonds()
    {
        StartGame();
        Do("click MainView.MyBuyEnergyButton");
        Assert.Contains("BuyEnegyView", Screens);
        Do("click 3点体力.BuyButton");
        // Three energy cost 28 of the starting 100 diamonds, and energy goes from 5 to 8.
        Assert.Equal("72", Label("MainView/DiamondLable"));
        Assert.Equal("获得3体力", Label("toastView/lable"));
        Assert.Equal(8, Player.Energy);
        Assert.Equal(72, Player.Diamond);
    }

    [Fact]
    public void EnergyRefusedForTooFewDiamondsChangesNothing()
    {
        StartWithDiamonds(20);
        Do("click MainView.MyBuyEnergyButton");
        Do("click 3点体力.BuyButton");
        // With 20 diamonds the purchase is refused, nothing changes and no loading screen appears.
        Assert.Equal("20", Label("MainView/DiamondLable"));
        Assert.Equal(5, Player.Energy);
        Assert.DoesNotContain("LoadingView", Screens);
    }

    [Fact]
    public void EnergyShopShowsTodaysCountsFromTheServer()
    {
        StartGame();
        // The counts are set before the shop opens, and the shop shows them out of 10.
        Player.AskCount = 3;
        Player.GotCount = 7;
        Do("click MainView.MyBuyEnergyButton");
        Assert.Equal("已索要体力：3/10", Label("BuyEnegyView/TipAskLabe"));
        Assert.Equal("被赠送体力：7/10", Label("BuyEnegyView/TipBeSendLabel"));
    }

    [Fact]
    public void CoinShopSellsCoinsForDiamonds()
    {
        StartGame();
        Do("click MainView.MyBuyCoinButton");
        Do("click 5001102.BuyButton");
        // 5001102 spends all 100 diamonds for 4100 coins: 5000 + 4100 = 9100.
        Assert.Equal("9100", Label("MainView/CoinNumLable"));
        Assert.Equal("0", Label("MainView/DiamondLable"));
        Assert.Equal("获得4100金币", Label("toastView/lable"));
        Assert.Equal(9100, Player.Coin);
        Assert.Equal(0, Player.Diamond);
    }

    [Fact]
    public void CreamShopSellsCreamForDiamonds()
    {
        StartGame();
        Do("click MainView.MyBuyCreamButton");
        Do("click 5001202.BuyButton");
        // 5001202 costs 50 diamonds and takes cream from 200 to 750.
        Assert.Equal("750", Label("MainView/CreamNumLable"));
        Assert.Equal("50", Label("MainView/DiamondLable"));
        Assert.Equal(750, Player.Cream);
        Assert.Equal(50, Player.Diamond);
    }

    [Theory]
    [InlineData("MainView.MyBuyCoinButton", "5001101.BuyButton")]
    [InlineData("MainView.MyBuyCreamButton", "5001202.BuyButton")]
    public void TooFewDiamondsOffersTheDiamondShop(string shop, string item)
    {
        StartWithDiamonds(20);
        Do("click " + shop);
        Do("click " + item);
        // With too few diamonds a dialog appears, and OK opens the diamond shop; no values change.
        Assert.Contains("TwoButtonConfirmView", Screens);
        Do("click TwoButtonConfirmView.MyOKButton");
        Assert.Contains("DiamondShopView", Screens);
        Assert.Equal(20, Player.Diamond);
        Assert.Equal(5000, Player.Coin);
        Assert.Equal(200, Player.Cream);
    }

    [Fact]
    public void DiamondsComeOnlyWithAPaidPurchase()
    {
        StartGame();
        Do("click MainView.MyGoToDiamondShop");
        Do("click 5001006.BuyButton");
        // The click alone leaves the diamonds at 100; the reported purchase adds 20, giving 120.
        Assert.Equal("100", Label("MainView/DiamondLable"));
        Assert.Equal(100, Player.Diamond);

        Object.FindObjectOfType<SDKManager>().PurchaseSucceeded("5001006");
        Engine.Run(1f);
        Assert.Equal("120", Label("MainView/DiamondLable"));
        Assert.Equal(120, Player.Diamond);
    }

    [Fact]
    public void ReviveOfferAndInGameShopAnswerTheirCallersButtons()
    {
        StartGame();
        string pressed = string.Empty;
        // Each callback adds its own word, so the final string shows which ones ran and in what
        // order.
        SceneManager.UINotice(UINoticeStatus.Rescue, () => pressed += "ok ", () => pressed += "cancel ", "复活？", string.Empty);
        Assert.Contains("RescueNoticView", Screens);
        Assert.Equal("复活？", Label("RescueNoticView/Lable"));
        Do("click Rescue.OnRescueButtonClick");
        Do("click Rescue.OnCanelButtonClick");

        SceneManager.UINotice(UINoticeStatus.GameDiamondShop, null, () => pressed += "back", string.Empty, string.Empty);
        Engine.Run(0.5f);
        Assert.Equal("350钻石", Label("diamondShopView/DiamondTable/5001010/ItemNameLable"));
        // Return in the in-game shop calls the cancel callback that was passed in.
        Do("click GameDiamondShopView.MyReturnButton");
        Assert.Equal("ok cancel back", pressed);
    }

    [Fact]
    public void OnlyAPaidTopUpDuringAReviveRaisesTheRescue()
    {
        StartGame();
        int rescues = 0;
        NotifyManager.AddEventHandler(NotifyEventTypes.ActionRescue.ToString(), e => rescues++);
        SceneManager.UINotice(UINoticeStatus.GameDiamondShop, null, null, string.Empty, string.Empty);
        Engine.Run(0.5f);
        SDKManager sdk = Object.FindObjectOfType<SDKManager>();
        sdk.PurchaseSucceeded("5001007");
        Engine.Run(1f);
        // A paid top-up outside a revive raises no rescue.
        Assert.Equal(0, rescues);

        // With the revive flag set, a click alone does nothing; the next purchase raises one
        // rescue and clears the flag.
        ReviveState.mRevive = true;
        Do("click 5001007.BuyButton");
        Assert.Equal(0, rescues);
        sdk.PurchaseSucceeded("5001007");
        Engine.Run(1f);
        Assert.Equal(1, rescues);
        Assert.False(ReviveState.mRevive);
        // 160 diamonds after both reported purchases, up from 100.
        Assert.Equal("160", Label("MainView/DiamondLable"));
    }
}
