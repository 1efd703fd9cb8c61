/*
 * J1 start and login, J35 notices, J37 screen switching: through the example's start.
 */
using GameServer;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void LoginShowsThePlayersMainScreen()
    {
        StartGame();
        // Each Label call reads the text at a UI path; these values are what the login is expected
        // to put on the main screen.
        Assert.Equal("5000", Label("MainView/CoinNumLable"));
        Assert.Equal("100", Label("MainView/DiamondLable"));
        Assert.Equal("200", Label("MainView/CreamNumLable"));
        Assert.Equal("2", Label("MainView/LVLable"));
        Assert.Equal("5", Label("MessageNumGroup/NoticeMessageNumLabel"));
        // The energy value is matched as an entry in the full Labels() listing rather than read
        // through a path.
        Assert.Contains("EnergyNumSprite: [2_5]", GameHost.Labels());
        Assert.Contains("RankView", Screens);
    }

    [Fact]
    public void RefusedLoginOffersRetryOrQuit()
    {
        GameHost.Start();
        // Blocking the player after Start but before the engine runs makes the login be refused;
        // running 3 seconds lets the confirm dialog appear.
        Player.Blocked = true;
        Engine.Run(3f);
        Assert.Contains("TwoButtonConfirmView", Screens);
        Assert.DoesNotContain("MainView", Screens);
        // Unblocking before clicking OK lets the retried login succeed, so MainView shows after
        // two more seconds.
        Player.Blocked = false;
        Do("click TwoButtonConfirmView.MyOKButton");
        Engine.Run(2f);
        Assert.Contains("MainView", Screens);
    }

    [Fact]
    public void QuitOnARefusedLoginEndsTheRun()
    {
        GameHost.Start();
        Player.Blocked = true;
        Engine.Run(3f);
        Do("click TwoButtonConfirmView.MyCancelButton");
        // No engine run is needed here: the cancel click alone sets the quit request.
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void EscapeAsksBeforeQuitting()
    {
        StartGame();
        Do("escape");
        Assert.Contains("QuitConfirmView", Screens);
        Do("click QuitConfirmView.MyCancelButton");
        // Cancel must close the dialog without quitting; pressing escape again reopens it so the
        // sure button can be checked in the same run.
        Assert.DoesNotContain("QuitConfirmView", Screens);
        Assert.False(Engine.QuitRequested);
        Do("escape");
        Do("click QuitConfirmView.MySureButton");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void PagesSwitchAndComeBack()
    {
        StartGame();
        Do("click MainView.MyBuyCoinButton");
        Assert.Contains("BuyCoinView", Screens);
        // BuyCoinView replaces RankView rather than stacking over it, and its return button brings
        // RankView back.
        Assert.DoesNotContain("RankView", Screens);
        Do("click BuyCoinView.MyReturnButton");
        Assert.Contains("RankView", Screens);
        Assert.DoesNotContain("BuyCoinView", Screens);
        Do("click RankAndReadyTouchView.GameBeginButton");
        // Beginning the game sets the ready state, which leaves only the coin bar and hides the
        // experience and menu groups.
        Assert.True(SceneManager.isReady);
        Assert.NotNull(GameObject.Find("MainView/CoinObject"));
        Assert.Null(GameObject.Find("MainView/ExpObject"));
        Assert.Null(GameObject.Find("MainView/MenuGroup"));
        Do("click RankAndReadyTouchView.MyReturnButton");
        Assert.Equal(UIMainSubStatus.Rank, SceneManager.SubState);
        Assert.NotNull(GameObject.Find("MainView/ExpObject"));
        Assert.NotNull(GameObject.Find("MainView/MenuGroup"));
        Do("click MainView.MyShopButton");
        Do("click ShopView.MyPetShopButton");
        // From the pet shop, the diamond shop button is expected after one second to show coins
        // and hide cream.
        Do("click MainView.MyGoToDiamondShop");
        Engine.Run(1f);
        Assert.True(Object.FindObjectOfType<MainView>().CoinObject.activeSelf);
        Assert.False(Object.FindObjectOfType<MainView>().CreamObject.activeSelf);
        Do("click DiamondShopView.MyReturnButton");
        Do("click MainView.MyShopButton");
        // Reopening the shop after the diamond shop shows the shop selection group again.
        Assert.True(Object.FindObjectOfType<ShopView>().SelectShopGroup.activeSelf);
    }
}
