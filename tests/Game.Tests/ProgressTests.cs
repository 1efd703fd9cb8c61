/*
 * J30 daily login prize, J31 daily tasks, J32 achievements, J33 daily challenge task, J34 tutorial
 * end, J36 help pages: through the example's start.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the game through login, the daily login prize, daily tasks, achievements, the daily
/// challenge and the help pages, and checks the screens, labels and player values that result. Each
/// case sets server-side values on Player, lets login or a step finish with Engine.Run, and presses
/// controls through Do. The helpers build on each other: StartFresh resets state that survives
/// GameHost.Start, StartWithTask adds a login with one open task, and PlayARun and EndTheRun wrap a
/// run. Player values must be set before the Engine.Run that completes login, or the client never
/// loads them.
/// </summary>
public class ProgressTests : GameTest
{
    /// <summary>Counts how often its object is shown.</summary>
    private class ShowCount : MonoBehaviour
    {
        /// <summary>
        /// Goes up by one on each OnEnable, so it counts how many times the object is switched on
        /// after the component is attached.
        /// </summary>
        public int Count;

        private void OnEnable()
        {
            Count++;
        }
    }

    private static T Find<T>() where T : Object
    {
        // Returns the first loaded object of type T, or null when there is none.
        return Object.FindObjectOfType<T>();
    }

    /// <summary>
    /// Starts the game (login still to come) with the daily tasks, the challenge and the boosts as a
    /// new process has them: the game's models outlive GameHost.Start.
    /// </summary>
    private static void StartFresh()
    {
        GameHost.Start();
        // Two empty boost slots, so boosts chosen by an earlier case are not paid for again.
        SceneManager.SelectedItem = new int[2];
        // The task and package models exist only after some earlier start in this process, so they
        // are reset only when present.
        if (ObjectManager.MyTaskModel != null)
        {
            ObjectManager.MyTaskModel.Init();
            // Clears the challenge's needed value so that the next login sets up the challenge
            // again.
            ObjectManager.MyPkgModel.ChallengeTaskData.needValue = null;
        }
    }

    /// <summary>Logs in with only the given daily task unfinished on the server.</summary>
    private static void StartWithTask(string id)
    {
        StartFresh();
        // Loops over a copied key list so that values can be written while looping.
        foreach (string key in Player.Tasks.Keys.ToList())
        {
            // Zero marks the one unfinished task and one marks every other task as done.
            Player.Tasks[key] = key == id ? 0 : 1;
        }
        // Three seconds let the login finish with these server values.
        Engine.Run(3f);
    }

    private static void PlayARun()
    {
        // The first press opens the Ready page and the second starts the run.
        Do("click MainView.MyBeginButton");
        Do("click MainView.MyBeginButton");
        // Six seconds cover loading and entering the game scene.
        Engine.Run(6f);
    }

    private static void EndTheRun()
    {
        // Pause, then exit, then five seconds to reach the game-over counting screen.
        Do("click GamingView.MyStopButton");
        Do("click GamePauseView.MyExitButton");
        Engine.Run(5f);
    }

    [Fact]
    public void TutorialEndLeadsToTheDailyPrize()
    {
        StartGame();
        Do("click GuideOverView.MyReturnButton");
        Assert.Contains("DaylyFeverView", Screens);
        DaylyItemView[] days = Find<DaylyFeverView>().m_daylyItemList;
        // Day one is flagged as taken and day two, the day to claim, is not.
        Assert.True(days[0].m_flagSprite.gameObject.activeSelf);
        Assert.False(days[1].m_flagSprite.gameObject.activeSelf);
        Assert.Equal("btn_meizhousong_on", days[1].m_bgSprite.spriteName);
        Assert.Equal("btn_meizhousong_off", days[2].m_bgSprite.spriteName);
        // Day two's row carries its prize; claiming it turns the starting 5000 coins into 5800.
        Assert.Equal("第二天", days[1].m_daylyLabel.text);
        Assert.Equal("800", days[1].m_moneyLabel.text);
        Do("click DaylyFeverView.OnGetButton");
        Assert.Contains("RankView", Screens);
        Assert.Equal("5800", Label("MainView/CoinNumLable"));
        Assert.Equal(5800, Player.Coin);
    }

    [Fact]
    public void ThePrizeAlreadyTakenTodayGivesNoCoins()
    {
        GameHost.Start();
        // Login day 7 is set before login runs; the prize is marked as taken only afterwards,
        // before the tutorial is closed.
        Player.LoginDay = 7;
        Engine.Run(3f);
        Player.LoginPrizeTaken = true;
        Do("click GuideOverView.MyReturnButton");
        DaylyItemView[] days = Find<DaylyFeverView>().m_daylyItemList;
        // All six earlier days are flagged.
        Assert.True(days.Take(6).All(day => day.m_flagSprite.gameObject.activeSelf));
        Do("click DaylyFeverView.OnGetButton");
        Assert.Contains("RankView", Screens);
        // The coins stay at the starting 5000 because no prize is paid again.
        Assert.Equal("5000", Label("MainView/CoinNumLable"));
        Assert.Equal(5000, Player.Coin);
    }

    [Fact]
    public void ARunTakesTheUnfinishedTaskAndFinishesItOnce()
    {
        StartWithTask("8001004");
        PlayARun();
        // During the run the HUD shows the one unfinished task.
        Assert.Equal("单局进入超级奖励3次", Label("GamingView/MissionDetailLable"));
        new AddLogCommand().Execute(LogRecordTypes.GetEnterFever, 2);
        // Two fever entries and five clears still leave the task at zero, so the fever count alone
        // decides it.
        new AddLogCommand().Execute(LogRecordTypes.GetClear, 5);
        Engine.Run(1f);
        Assert.Equal(0, Player.Tasks["8001004"]);
        // A third fever entry makes the count reach the goal, and the task turns to one.
        new AddLogCommand().Execute(LogRecordTypes.GetEnterFever, 1);
        Engine.Run(1f);
        Assert.Equal(1, Player.Tasks["8001004"]);
        Assert.Equal("单局进入超级奖励3次  (完成)", Label("GamingView/MissionDetailLable"));
        EndTheRun();
        Assert.Contains("GameOverCounttingView", Screens);
        // Ending the run leaves the task done and pays its 600 coins once: 5000 + 600 = 5600 in
        // both the model and the server.
        Assert.Equal(1, Player.Tasks["8001004"]);
        Assert.Equal(600, SettleCommand.LastSettle.TaskRewardCoinNum);
        Assert.Equal(5600, ObjectManager.MyPkgModel.Coin);
        Assert.Equal(5600, Player.Coin);
    }

    [Fact]
    public void AnUnfinishedTaskIsDroppedAfterItsRun()
    {
        StartWithTask("8001001");
        Do("click MainView.MyMissionButton");
        // The task asks for a score of 5000 for a reward of 500; the run below scores 4999 and
        // misses it by one.
        Assert.Equal("单局得分达到5000分  +500\n", Label("MissionView/TaskLabel"));
        Do("click MissionView.MyReturnButton");
        PlayARun();
        new AddLogCommand().Execute(LogRecordTypes.GetScore, 4999);
        EndTheRun();
        // After the run the missed task is removed from the server's list, and the mission page
        // then shows no task.
        Assert.False(Player.Tasks.ContainsKey("8001001"));
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Mission, UIGameOverSubStatus.Countting);
        Engine.Run(1f);
        Assert.Equal(string.Empty, Label("MissionView/TaskLabel"));
    }

    [Fact]
    public void AReachedAchievementIsClaimedOnceForDiamonds()
    {
        StartFresh();
        // 7001004 is marked as reached on the server before login runs.
        Player.Achieve["7001004"] = 1;
        Engine.Run(3f);
        MainView main = Find<MainView>();
        Assert.True(main.NoticeAchiGetNumItem.activeSelf);
        // The main-screen badge shows two achievements ready to claim.
        Assert.Equal("2", main.NoticeAchiGetNumLable.text);
        Do("click MainView.MyMissionButton");
        // 7001002 is not reached, so pressing it gives nothing and it stays at zero.
        Do("click 7001002");
        Do("click 7001001");
        // A second press on 7001001 after claiming adds nothing: it stays at 2, the claimed state.
        Do("click 7001001");
        Do("click 7001004");
        // Diamonds go from the starting 100 to 140 over the claims.
        Assert.Equal("140", Label("MainView/DiamondLable"));
        Assert.Equal(140, Player.Diamond);
        Assert.Equal(2, Player.Achieve["7001001"]);
        Assert.Equal(0, Player.Achieve["7001002"]);
        Assert.EndsWith("已领取", Label("AchiTable/7001001"));
        // With nothing left to claim, the badge hides.
        Assert.False(main.NoticeAchiGetNumItem.activeSelf);
    }

    [Fact]
    public void CountsAddUpToCompleteAnAchievement()
    {
        StartGame();
        // 30 fever entries are not enough, but the next 20 add to 50 and complete 7001005.
        new AddLogCommand().Execute(LogRecordTypes.GetEnterFever, 30);
        Engine.Run(1f);
        Assert.Equal(0, Player.Achieve["7001005"]);
        new AddLogCommand().Execute(LogRecordTypes.GetEnterFever, 20);
        Engine.Run(1f);
        Assert.Equal(1, Player.Achieve["7001005"]);
        // Reaching the achievement shows a toast.
        Assert.Contains("超级", Label("toastView/lable"));
        Do("click MainView.MyMissionButton");
        Assert.EndsWith("领取", Label("AchiTable/7001005"));
        // The badge counts the new claimable achievement.
        Assert.Equal("2", Find<MainView>().NoticeAchiGetNumLable.text);
    }

    [Fact]
    public void ChallengeStagesAreClaimedUntilAllAreDone()
    {
        StartFresh();
        // A very large challenge count reaches every stage at once.
        Player.Challenge.Num = 1000000;
        Engine.Run(3f);
        // Opens the challenge notice directly, without going through a menu.
        SceneManager.UINotice(UINoticeStatus.ChallengeTask, string.Empty, string.Empty);
        Engine.Run(1f);
        ChallengeTaskView view = Find<NoticeView>().ChallengeTaskView;
        Assert.Equal("1/3", view.stageLabel.text);
        Assert.True(view.ComButton.isEnabled);
        // each stage pays the prize the view shows (the day's row of the challenge table)
        int diamonds = 100 + int.Parse(view.awardCount.text.Substring(1));
        Do("click ChallengeTaskView.CompleteTask");
        Assert.Equal("2/3", view.stageLabel.text);
        Assert.Equal(diamonds.ToString(), Label("MainView/DiamondLable"));
        Assert.Equal(diamonds, Player.Diamond);
        // After each claim the view shows the next stage's prize, so the prize is read before the
        // claim that pays it.
        diamonds += int.Parse(view.awardCount.text.Substring(1));
        Do("click ChallengeTaskView.CompleteTask");
        // Three seconds pass before the last claim.
        Engine.Run(3f);
        // Drops the label's first character and adds the rest as the third stage's prize.
        diamonds += int.Parse(view.awardCount.text.Substring(1));
        // The counter is attached just before the last claim, so it counts only the toasts that
        // claim brings.
        ShowCount toasts = Find<NoticeView>().toastView.gameObject.AddComponent<ShowCount>();
        Do("click ChallengeTaskView.CompleteTask");
        // the diamonds' toast, then the all-done toast once
        Assert.Equal(2, toasts.Count);
        Assert.Equal("每日挑战任务已全部完成", Label("toastView/lable"));
        // After the last stage the view closes and the diamonds equal 100 plus the three prizes
        // shown.
        Assert.DoesNotContain("ChallengeTaskView", Screens);
        Assert.Equal(diamonds, Player.Diamond);
        Assert.Equal(diamonds.ToString(), Label("MainView/DiamondLable"));
    }

    [Fact]
    public void AChallengeStageNotReachedCannotBeClaimed()
    {
        StartFresh();
        // yesterday's challenge, all done: a new day starts it afresh
        Player.Day = System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() / 86400 - 1;
        // Stage 3 on yesterday's challenge is the all-done state that a new day replaces with
        // stage 1/3.
        Player.Challenge.Stage = 3;
        Engine.Run(3f);
        PlayARun();
        // what the day's row counts (score, coins or the floor reached) stays below its first stage
        ObjectManager.MyLucasModel.Score = 9;
        ObjectManager.MyLucasModel.Coin = 9;
        // The run's values are set after the run starts and before it ends, so the settlement
        // counts 9.
        ObjectManager.MyLucasModel.PosLevel = 9;
        EndTheRun();
        SceneManager.UINotice(UINoticeStatus.ChallengeTask, string.Empty, string.Empty);
        Engine.Run(1f);
        ChallengeTaskView view = Find<NoticeView>().ChallengeTaskView;
        Assert.Equal("1/3", view.stageLabel.text);
        Assert.StartsWith("9/", view.ProgressLable.text);
        // Progress 9 is below the first stage, so the button is disabled.
        Assert.False(view.ComButton.isEnabled);
        Assert.Equal("未完成", view.ComButton.GetComponentInChildren<UILabel>().text);
        // Pressing it anyway changes neither the stage nor the 100 diamonds.
        Do("click ChallengeTaskView.CompleteTask");
        Assert.Equal("1/3", view.stageLabel.text);
        Assert.Equal(100, Player.Diamond);
        Do("click ChallengeTaskView.CloseTaskView");
        Assert.DoesNotContain("ChallengeTaskView", Screens);
    }

    [Fact]
    public void HelpPagesShowTheirTypeWithADotEach()
    {
        StartGame();
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Help, UIGameOverSubStatus.Countting);
        HelpView help = Find<SubView>().HelpView;
        // The pet help has two pages and the first is the current one.
        help.SetData(HelpType.Pet, ShopPetStatus.Egg);
        Engine.Run(0.5f);
        Assert.Equal("宠物", Label("m_grid/0/m_name"));
        Assert.Equal("宠物升级", Label("m_grid/1/m_name"));
        Transform dots = help.m_pointController.m_grid.transform;
        // The first dot shows the current page's sprite and the second shows the other sprite.
        Assert.Equal("icon_baidian", dots.Find("0").GetComponent<UISprite>().spriteName);
        Assert.Equal("icon_heidian", dots.Find("1").GetComponent<UISprite>().spriteName);
        // The panel moves 200 left and its clip range moves 200 right, so the view scrolls to the
        // second page and the dots swap.
        help.DragPanel.transform.localPosition += new Vector3(-200, 0, 0);
        Vector4 clip = help.DragPanel.clipRange;
        help.DragPanel.clipRange = new Vector4(clip.x + 200, clip.y, clip.z, clip.w);
        Engine.Run(0.5f);
        Assert.Equal("icon_heidian", dots.Find("0").GetComponent<UISprite>().spriteName);
        Assert.Equal("icon_baidian", dots.Find("1").GetComponent<UISprite>().spriteName);
        // The avatar help has a single page, so the second name is missing and the second dot is
        // hidden.
        help.SetData(HelpType.Avatar, ShopPetStatus.Egg);
        Engine.Run(0.5f);
        Assert.Equal("形象", Label("m_grid/0/m_name"));
        Assert.Null(Label("m_grid/1/m_name"));
        Assert.False(dots.Find("1").gameObject.activeSelf);
        // Returning from avatar help opens the shop on its avatar tab.
        Do("click HelpView.MyReturnButton");
        Assert.Contains("ShopView", Screens);
        Assert.Equal(ShopStatus.Avatar, SceneManager.MyShopStatus);
    }
}
