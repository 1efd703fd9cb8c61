/*
 * J21 ending a run (gameOver, settlement counting, rank change and level-up screens) and J23 sharing a
 * result (ShareView through the share stand-in, share tips).
 */
using GameServer;
using UnityEngine;
using Xunit;

public class GameOverTests : GameTest
{
    /// <summary>One of the game's models (ObjectManager is internal to the game).</summary>
    private static T Model<T>(string property)
    {
        // ObjectManager is looked up by name in the game's assembly, and the static property is
        // read by reflection.
        return (T)typeof(GameManager).Assembly.GetType("ObjectManager").GetProperty(property).GetValue(null);
    }

    /// <summary>Starts the game with the server's player changed first.</summary>
    private static void StartGame(System.Action<PlayerState> change)
    {
        GameHost.Start();
        // The change runs between Start and the first frames, so login sees the changed player.
        change(Player);
        Engine.Run(3f);
    }

    /// <summary>Begins a run from the Ready page, lets it gather these (as the game code would) and exits it from the pause popup.</summary>
    private static void EndRun(int score, int coin, int exp, int floor)
    {
        // The first click opens the Ready page and the second begins the run; five seconds of
        // frames must reach the Gaming state.
        Do("click MainView.MyBeginButton");
        Do("click MainView.MyBeginButton");
        Engine.Run(5f);
        Assert.Equal(UIStatus.Gaming, SceneManager.MainState);
        LucasModel lucas = Model<LucasModel>("MyLucasModel");
        lucas.Score = score;
        lucas.Coin = coin;
        lucas.Exp = exp;
        lucas.PosLevel = floor;
        // Pausing and then exiting ends the run; four seconds of frames let settlement and the
        // counting screen finish.
        Do("click GamingView.MyStopButton");
        Do("click GamePauseView.MyExitButton");
        Engine.Run(4f);
    }

    [Fact]
    public void ExitFromPauseCountsTheRunAndPaysIt()
    {
        StartGame(p => { });
        EndRun(3000, 100, 40, 7);
        Assert.Equal(new[] { "GameOverCounttingView" }, Screens.ToArray());
        // The run's 3000 is shown as 3,030, and its 100 coins and 40 exp are shown doubled as +200
        // and +80.
        Assert.Equal("3,030", Label("GameOverCounttingView/FinalScoreLable"));
        Assert.Equal("+200", Label("GameOverCounttingView/CoinLable"));
        Assert.Equal("+80", Label("GameOverCounttingView/ExpLable"));
        Assert.Equal("+100%", Label("GameOverCounttingView/UpgradePercentLable"));
        Assert.Equal("7", Label("GameOverCounttingView/LevelLable"));
        Assert.Equal("第3名", Label("GameOverCounttingView/RankLable"));
        // The server coin total is 5000 + 200.
        Assert.Equal(5200, Player.Coin);
        // The pause's timeScale of 0 is undone when the run ends.
        Assert.Equal(1f, Time.timeScale);
        Do("click GameOverCounttingView.RecieveReturnButton");
        Assert.Contains("MainView", Screens);
        Assert.Equal("5200", Label("MainView/CoinNumLable"));
        Assert.Equal("96%", Label("MainView/ExpNumLable"));
    }

    [Fact]
    public void ExitWithNoRunOnTheServerGoesBackToTheRankPage()
    {
        StartGame(p => { });
        // Entering MainGame directly leaves the server with no run, so exiting pays nothing and
        // returns to the ranking.
        GameManager.Instance.GotoState(GameManager.GameState.MainGame);
        Engine.Run(1f);
        Model<LucasModel>("MyLucasModel").Coin = 100;
        Do("click GamingView.MyStopButton");
        Do("click GamePauseView.MyExitButton");
        Engine.Run(2f);
        Assert.Contains("RankView", Screens);
        Assert.DoesNotContain("GameOverCounttingView", Screens);
        Assert.Equal("5000", Label("MainView/CoinNumLable"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void LevelUpFollowsTheCountAndSharesTheNewLevel()
    {
        // With pet 3001002 the coins are not doubled (+50), there is no upgrade percent, and a
        // score bonus of 1.5% is shown.
        StartGame(p => p.CurPet = 3001002);
        EndRun(1000, 50, 1000, 3);
        Assert.Equal("+50", Label("GameOverCounttingView/CoinLable"));
        Assert.Equal(string.Empty, Label("GameOverCounttingView/UpgradePercentLable"));
        Assert.Equal("分數加成\n1.5%", Label("GameOverCounttingView/ScorePercentLabel"));
        Do("click GameOverCounttingView.RecieveReturnButton");
        Assert.Equal(new[] { "GameOverLevelUpView" }, Screens.ToArray());
        Assert.Equal("3", Label("GameOverLevelUpView/LevelLable"));
        // The level label counts from 3 to 4 during the following second.
        Engine.Run(1f);
        Assert.Equal("4", Label("GameOverLevelUpView/LevelLable"));
        Assert.Equal("分數加成2%", Label("GameOverLevelUpView/AddPercentLable"));
        Assert.NotNull(GameObject.Find("GameOverLevelUpView/ButtonGroup/ConfirmButton"));
        Assert.Null(GameObject.Find("GameOverLevelUpView/ButtonGroup/ShareButton"));
        // The share handler is invoked by name even though the ShareButton object is absent.
        Do("click GameOverLevelUpView.OnShareButton");
        Assert.Equal("我升到了4级，快来和我一起跳跃吧！", Label("ShareView/DetailLable"));
        Do("click ShareView.CancelButton");
        Do("click GameOverLevelUpView.MyCloseButton");
        Assert.Contains("RankView", Screens);
        Assert.Equal("4", Label("MainView/LVLable"));
    }

    [Fact]
    public void OvertakingAFriendShowsTheRankChangeThenTheLevelUp()
    {
        StartGame(p => { });
        // 16000 passes Mia's 15000, so the rank-change screen comes first, and the 500 exp leads
        // to the level-up screen after it.
        EndRun(16000, 0, 500, 9);
        Do("click GameOverCounttingView.RecieveReturnButton");
        Assert.Equal(new[] { "GameOverRankChangeView" }, Screens.ToArray());
        Assert.Equal("Lucas", Label("GameOverRankChangeView/UpNameLable"));
        Assert.Equal("2", Label("GameOverRankChangeView/UpRankLable"));
        Assert.Equal("Mia", Label("GameOverRankChangeView/DownNameLable"));
        Assert.Equal("15,000", Label("GameOverRankChangeView/DownScoreLable"));
        Assert.NotNull(GameObject.Find("GameOverRankChangeView/UpNormal/BottomAnchor/ConfirmButton"));
        Assert.Null(GameObject.Find("GameOverRankChangeView/UpNormal/BottomAnchor/ShareButton"));
        Assert.Equal(Player.UserId, SettleCommand.LastRankChange.MyData.FriendID);
        Do("click GameOverRankChangeView.MyDontShare");
        Assert.Equal(new[] { "GameOverLevelUpView" }, Screens.ToArray());
    }

    [Fact]
    public void BecomingFirstGivesCoinsAndEnergyAndSharesTheFirstPlace()
    {
        StartGame(p => { });
        // 22000 beats Ann's 21000; becoming first adds 2000 coins to the 5000 and one energy.
        EndRun(22000, 0, 0, 9);
        Do("click GameOverCounttingView.RecieveReturnButton");
        Assert.Equal(7000, Model<PackageModel>("MyPkgModel").Coin);
        Assert.Equal(Player.Energy + 1, Model<PackageModel>("MyPkgModel").Energy);
        Assert.NotNull(GameObject.Find("GameOverRankChangeView/ToBeNumber1"));
        Assert.Null(GameObject.Find("GameOverRankChangeView/UpNormal"));
        Do("click GameOverRankChangeView.OnShareButton");
        Assert.Equal("我成为了好友中的第一名！", Label("ShareView/DetailLable"));
        Do("click GameOverRankChangeView.MyCloseButton");
        Assert.Contains("RankView", Screens);
        Assert.Equal("7000", Label("MainView/CoinNumLable"));
    }

    [Fact]
    public void SettlementOnTheMainScreenAddsTheTaskPrizeAndShowsTheExp()
    {
        StartGame();
        Model<LucasModel>("MyLucasModel").Exp = 50;
        TaskModel tasks = Model<TaskModel>("MyTaskModel");
        tasks.Init();
        tasks.AddTask(TaskDataFactory.GetTaskDataByID(8001002));
        tasks.ChooseTask();
        tasks.TaskOK(tasks.TaskChoice);
        // After settlement the coins are 5310: 5000, plus the 300 task prize, plus 10, which
        // matches the second argument.
        new SettleCommand().Execute(1000, 10, 5, 0, 0, 0.01f, 1);
        Engine.Run(1f);
        Assert.Equal(300, SettleCommand.LastSettle.TaskRewardCoinNum);
        Assert.Equal("5310", Label("MainView/CoinNumLable"));
        Assert.Equal("91%", Label("MainView/ExpNumLable"));
        Assert.Equal(5, Model<PackageModel>("MyPkgModel").LevelHighest);
        // A score of 1000 is no new record.
        Assert.False(SettleCommand.LastSettle.NewRecordScore);
    }

    [Fact]
    public void BeatPercentIsShownWhole()
    {
        // The player's score of 100 is set against seven friends, one at 50 and six at 500, and
        // the label must show a whole percent.
        StartGame(p =>
        {
            p.Score = 100;
            for (int i = 0; i < 7; i++)
            {
                p.Friends.Add(new GameServer.Friend { UserId = "2000" + i, SnsUid = "9100" + i, Nickname = "F" + i, Score = i == 0 ? 50 : 500, Img = "" });
            }
        });
        EndRun(10, 0, 0, 1);
        Assert.Equal("8%", Label("GameOverCounttingView/BeatPercentLable"));
    }

    [Fact]
    public void ShareAResultThroughTheShareSdk()
    {
        StartGame(p => { });
        EndRun(3000, 0, 0, 2);
        Do("click GameOverCounttingView.OnShareButton");
        Assert.Contains("ShareView", Screens);
        Assert.Equal("我在跳跃中获得了3030分，快来挑战我吧！", Label("ShareView/DetailLable"));
        // Sharing with the QQ Kongjian choice leaves the view open; the Weibo choice closes it
        // with a success toast.
        Do("click ShareView.QQKongJianButton");
        Do("click ShareView.ShareButton");
        Assert.Contains("ShareView", Screens);
        Do("click ShareView.XinLangWeiboButton");
        Do("click ShareView.ShareButton");
        Assert.DoesNotContain("ShareView", Screens);
        Assert.Equal("分享成功", Label("toastView/lable"));
    }

    [Fact]
    public void ShareTipsPopupClosesFromItsButton()
    {
        StartGame();
        // The share-tips popup is opened directly, without a preceding run.
        SceneManager.UINotice(UINoticeStatus.ShareTips);
        Assert.Contains("ShareTipsView", Screens);
        Do("click ShareTipsView.OnShareButton");
        Assert.DoesNotContain("ShareTipsView", Screens);
    }
}
