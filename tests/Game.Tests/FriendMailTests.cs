/*
 * J24 friend ranking, J25 lives with friends, J26 asking friends for energy, J27 invitations and
 * nearby players, J28 mailbox, J29 world rank and score submission: through the example's start.
 */
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

public class FriendMailTests : GameTest
{
    /// <summary>
    /// Rank rows are addressed by their seven-digit index under this grid path.
    /// </summary>
    private const string Row = "RankView/RankGrid/";

    private static bool Raised(string eventName, System.Action act)
    {
        // Subscribes to the event, performs the action, runs one second of frames so the reply can
        // arrive, then unsubscribes; the result is true if the event fired at least once in that
        // time.
        bool raised = false;
        NotifyManager.StandardDelegate handler = e => raised = true;
        NotifyManager.AddEventHandler(eventName, handler);
        act();
        Engine.Run(1f);
        NotifyManager.RemoveEventHandler(eventName, handler);
        return raised;
    }

    [Fact]
    public void RankingListsFriendsAndThePlayerByScore()
    {
        StartGame();
        // Ann leads with 21000; the player is the third entry of FrdList, so GetRank returns 3.
        Assert.Equal("Ann", Label(Row + "0000000/NameLabel"));
        Assert.Equal("21000", Label(Row + "0000000/ScoreLabel"));
        Assert.Equal("Lucas", Label(Row + "0000002/NameLabel"));
        Assert.Equal("3", Label(Row + "0000002/RankLabel"));
        Assert.Equal(Player.UserId, ObjectManager.MyFrdModel.FrdList[2].FriendID);
        // A fifth row exists, so the list holds at least five entries.
        Assert.False(string.IsNullOrEmpty(Label(Row + "0000004/NameLabel")));
        Assert.Equal(3, ObjectManager.MyFrdModel.GetRank());
    }

    [Theory]
    [InlineData(3 * 86400 + 100, "3天后重置")]
    [InlineData(7300, "2小时后重置")]
    [InlineData(200, "3分钟后重置")]
    [InlineData(-10, "7天后重置排行")]
    public void ResetCountdownShowsTheLargestUnit(int secondsLeft, string shown)
    {
        // ResetDaysLeft is in seconds, and the label shows whole units, rounded down in each case:
        // 3*86400+100 gives 3 days, 7300/3600 gives 2 hours, 200/60 gives 3 minutes, and a
        // negative value falls back to a separate text.
        StartGame();
        ObjectManager.MyPkgModel.ResetDaysLeft = secondsLeft;
        // A little over one second of frames runs before the label is read.
        Engine.Run(1.1f);
        Assert.Equal(shown, Label("RankView/NDayWarn"));
    }

    [Theory]
    [InlineData(26, 20, 11)]
    [InlineData(40, 20, 25)]
    public void RankPagesOnAPullAndWrapsToTheFirst(int added, int firstPage, int secondPage)
    {
        // GameHost.Start without frames lets the extra friends be added before login fetches the
        // list.
        GameHost.Start();
        for (int i = 0; i < added; i++)
        {
            Player.Friends.Add(new GameServer.Friend { UserId = (20000 + i).ToString(), SnsUid = "x" + i, Nickname = "F" + i, Img = "" });
        }
        Engine.Run(3f);
        RankView rank = Object.FindObjectOfType<RankView>();
        Vector3 start = rank.DragPanel.transform.localPosition;
        // Checks the first page, the second page and then the first page again, which shows that a
        // pull on the last page wraps back to the start.
        foreach (int expected in new[] { firstPage, secondPage, firstPage })
        {
            Assert.Equal(expected, rank.RankItems.Count(item => item.gameObject.activeSelf));
            Assert.Equal(start, rank.DragPanel.transform.localPosition);
            // Moving the panel far up and then pressing and releasing the mouse counts as a pull;
            // the next iteration checks that the panel went back to its start position.
            rank.DragPanel.transform.localPosition = new Vector3(0, 5000, 0);
            Input.SetMouse(Vector3.zero, true);
            Engine.Step(0.02f);
            Input.SetMouse(Vector3.zero, false);
            Engine.Run(0.5f);
        }
    }

    [Fact]
    public void LivesAreCollectedAndSentFromTheRanking()
    {
        StartGame();
        // Ann's row has a life to collect, and row 2 is the player's own row, which has no button
        // text.
        Assert.Equal("收取", Label(Row + "0000000/LifeButtonLabel"));
        Assert.Equal(string.Empty, Label(Row + "0000002/LifeButtonLabel"));
        Do("click 0000000.MyLifeButton");
        // Collecting raises energy from 5 to 6 and turns the row's button into a send button.
        Assert.Equal(6, Player.Energy);
        Assert.Equal("赠送", Label(Row + "0000000/LifeButtonLabel"));
        Do("click 0000003.MyLifeButton");
        Assert.True(Player.Friends.Single(f => f.Nickname == "Tom").SendEnd > 0);
        Assert.Equal("赠送体力成功", Label("toastView/lable"));
        Engine.Run(2f);
        // After sending, Tom's row shows a countdown whose first field is 119 instead of the send
        // text.
        Assert.StartsWith("119:", Label(Row + "0000003/LifeButtonLabel"));
    }

    [Fact]
    public void LifeRefusedPastTodaysLimitStaysToCollect()
    {
        StartGame();
        // A GotCount of 10 is past the daily limit, so the collect is refused, energy stays 5 and
        // the row keeps its collect text.
        Player.GotCount = 10;
        Do("click 0000000.MyLifeButton");
        Assert.Equal(5, Player.Energy);
        Assert.Equal("收取", Label(Row + "0000000/LifeButtonLabel"));
    }

    [Fact]
    public void AskingAFriendForEnergyMarksTheRow()
    {
        StartGame();
        Do("click MainView.MyBuyEnergyButton");
        Do("click BuyEnegyView.GetEnergyFromFrd");
        Assert.Contains("GetEnergyFromFrdView", Screens);
        // Row 1 is Tom's row.
        Assert.Equal("向Tom索要体力", Label("1/m_content"));
        Do("click 1/HideGroup/m_buttonBG/m_clickButton");
        Assert.Equal("已索要", Label("BeAsked/m_clickButtonLabel"));
        Assert.True(Player.Friends.Single(f => f.Nickname == "Tom").Asked);
        Assert.Equal(1, Player.AskCount);
    }

    [Fact]
    public void AskRefusedPastTodaysLimitLeavesTheRowUnasked()
    {
        StartGame();
        // An AskCount of 10 is past the daily limit, so the ask is refused and the row keeps its
        // ask text.
        Player.AskCount = 10;
        Do("click MainView.MyBuyEnergyButton");
        Do("click BuyEnegyView.GetEnergyFromFrd");
        Do("click 1/HideGroup/m_buttonBG/m_clickButton");
        Assert.Equal("索要", Label("1/m_clickButtonLabel"));
        Assert.False(Player.Friends.Single(f => f.Nickname == "Tom").Asked);
    }

    [Fact]
    public void AskRowReusedForAnotherFriendLoadsThatFriendsPicture()
    {
        StartGame();
        Do("click MainView.MyBuyEnergyButton");
        Do("click BuyEnegyView.GetEnergyFromFrd");
        // The server order is reversed while the view is open; reopening the view reuses row 0 for
        // Ann, and its icon must be Ann's image rather than the previous friend's.
        Player.Friends.Reverse();
        Do("click GetEnergyFromFrdView.MyReturnButton");
        Do("click BuyEnegyView.GetEnergyFromFrd");
        GetEnergyFromFrdItemView row = GameObject.Find("0").GetComponent<GetEnergyFromFrdItemView>();
        Assert.Equal("Ann", row.m_friendName.text);
        Assert.Equal("http://img.example/10004.png", row.m_playerIcon.mainTexture.name);
    }

    [Fact]
    public void InvitationListsSdkFriendsPageByPageAndInvites()
    {
        StartGame();
        // Opens the Friends sub-screen directly, which shows the invitation list.
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Friends, UIGameOverSubStatus.Countting);
        Engine.Run(2f);
        Assert.Contains("InvitationView", Screens);
        Assert.DoesNotContain("LoadingView", Screens);
        Assert.Equal("Mia", Label("mGird/0/m_nameLabel"));
        // Mia's invite button is disabled while the next row's is enabled.
        Assert.False(GameObject.Find("0").GetComponent<invitationViewItem>().button.isEnabled);
        Assert.True(GameObject.Find("1").GetComponent<invitationViewItem>().button.isEnabled);
        // Scrolling the grid's parent up loads the next page, with Kai at index 11, and no loading
        // screen appears.
        GameObject.Find("mGird").transform.parent.localPosition = new Vector3(0, 240, 0);
        Engine.Run(1f);
        Assert.Equal("Kai", Label("mGird/11/m_nameLabel"));
        Assert.DoesNotContain("LoadingView", Screens);
        Do("click 11.OnInvitationButtonClick");
    }

    [Fact]
    public void NearbyPlayersShowByScore()
    {
        StartGame();
        ObjectManager.MyPkgModel.RqtNearByPlayer();
        Engine.Run(1f);
        Assert.Contains("NearByView", Screens);
        // Zoe is listed before Kai.
        Assert.Equal("Zoe", Label("PlayerGrid/0/m_nameLabel"));
        Assert.Equal("Kai", Label("PlayerGrid/1/m_nameLabel"));
    }

    [Fact]
    public void MailboxClaimsGiftsAndEnergyAndAnswersAsks()
    {
        StartGame();
        Do("click MainView.MyMessageBoxButton");
        Assert.Contains("MessageView", Screens);
        // Claiming row 2 adds 500 coins to the 5000 and drops the unread count from 5 to 4.
        Do("click 2");
        Assert.Equal("5500", Label("MainView/CoinNumLable"));
        Assert.Equal("4", Label("MessageNumGroup/NoticeMessageNumLabel"));
        // Each claim removes its row, so clicking row 0 twice takes two different mails: the
        // player gains 1 energy and Tom's SendEnd is set.
        Do("click 0");
        Do("click 0");
        Assert.Equal(6, Player.Energy);
        Assert.True(Player.Friends.Single(f => f.Nickname == "Tom").SendEnd > 0);
        Do("click 1");
        Assert.Contains(ObjectManager.MyPkgModel.PetList, pet => pet.PetID == 3001003);
        Assert.Equal("1", Label("MessageNumGroup/NoticeMessageNumLabel"));
        Assert.Equal(1, Player.Mails.Count);
        Do("click 0");
        Assert.Empty(Player.Mails);
        // With no mail left, the count label is gone.
        Assert.Null(Label("NoticeMessageNumLabel"));
    }

    [Fact]
    public void MailTheServerNoLongerHasStaysListed()
    {
        StartGame();
        Do("click MainView.MyMessageBoxButton");
        // The server's mails are cleared while the view is open; the claim still grants 100
        // diamonds locally, and the row and the count of 5 stay.
        Player.Mails.Clear();
        Do("click 3");
        Assert.Equal("100", Label("MainView/DiamondLable"));
        Assert.Equal("5", Label("MessageNumGroup/NoticeMessageNumLabel"));
        Assert.Contains("10 diamonds", Label("MailTable/3"));
    }

    [Fact]
    public void MessagesAreSentLoadedAndCleared()
    {
        StartGame();
        ServiceManager s = ServiceManager.Instance;
        // The Chinese text survives the round trip into the server's stored message.
        Assert.True(Raised("ActionSendMsg", () => s.Request(s._SocialService.SendMsgAction, "hi 你好")));
        Assert.Equal("hi 你好", Player.Messages.Last().Content);
        Assert.True(Raised("ActionRecieveMsg", () => s.Request(s._SocialService.RecieveMsgAction)));
        Assert.True(Raised("ActionClearMsg", () => s.Request(s._SocialService.ClearMsgAction)));
        Assert.Empty(Player.Messages);
    }

    [Fact]
    public void ScoreSubmissionAndWorldRankRaiseTheirEvents()
    {
        StartGame();
        ServiceManager s = ServiceManager.Instance;
        // The score is sent as a string and stored as the number 30000.
        Assert.True(Raised("ActionSubmitScore", () => s.Request(s._SNSService.GateServerSubmitScoreAction, "30000")));
        Assert.Equal(30000, Player.Score);
        Assert.True(Raised("ActionGetGateServerWorldRankList", () => s.Request(s._SNSService.LoginGateServerGetWorldRankPlayerListAction)));
    }
}
