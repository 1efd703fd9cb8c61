/*
 * J45: queued numbered server actions (CoroutineManager on GameNetThreadServiceManager), HttpSender
 * posting JSON to the server stand-in, and the invokers the resident scripts run each frame.
 */
using System.Collections;
using System.Collections.Generic;
using GameNet.GameNetData;
using GameNet.GameNetSender;
using UnityEngine;
using Xunit;

public class NetTests : GameTest
{
    [Fact]
    public void NumberedActionsRunOneAtATimeAndHttpSenderReachesTheServer()
    {
        StartGame();
        List<RET_TYPE> results = new List<RET_TYPE>();
        NotifyManager.StandardDelegate onList = e => results.Add(((ReturnRetErrorEventArgs)e).RetType);
        NotifyManager.AddEventHandler(NotifyEventTypes.ActionGetGateServerWorldRankList.ToString(), onList);
        CoroutineManager.Instance.MyStartCoroutine(26);
        CoroutineManager.Instance.MyStartCoroutine(26, false, "a");
        CoroutineManager.Instance.MyStartCoroutine(25);
        Engine.Run(1f);
        NotifyManager.RemoveEventHandler(NotifyEventTypes.ActionGetGateServerWorldRankList.ToString(), onList);
        Assert.Equal(new[] { RET_TYPE.ERROR_UNKNOW, RET_TYPE.ERROR_UNKNOW }, results);

        Hashtable reply = HttpSender<Hashtable>.RequstServerForData(
            "{\"service\":\"InitService\",\"action\":\"serverTime\",\"params\":\"{}\",\"from\":\"g\"}");
        Assert.Equal(0, reply["ret"]);
        Assert.IsType<int>(reply["server_time"]);
        reply = HttpSender<Hashtable>.RequstGateServerForData(
            "{\"service\":\"UserService\",\"action\":\"getLifeNum\",\"params\":\"{}\",\"from\":\"g\"}");
        Assert.Equal(0, reply["ret"]);
        Assert.Equal(0, reply["ask"]);
    }

    [Fact]
    public void HttpSenderGivesNullWhenNothingAnswers()
    {
        GameHost.Start();
        GameHost.Server.Dispose();
        Assert.Null(HttpSender<Hashtable>.RequstServerForData("{}"));
    }

    [Fact]
    public void QueuedRepliesReachTheirHandlersAndShowTheirErrors()
    {
        StartGame();
        List<string> calls = new List<string>();
        Hashtable data = new Hashtable();
        ResponeInvoker.Instance.Add((id, table, type) => calls.Add(id + ":" + type + ":" + (table == data)), "7", data, RET_TYPE.ERROR_GAME_LIVE);
        ResponeInvoker.Instance.Add(null, "8", null, RET_TYPE.ERROR_NO_DATA);
        Engine.Step(0.1f);
        Assert.Equal(new[] { "7:ERROR_GAME_LIVE:True" }, calls);
        Assert.Contains("toastView", Screens);
        Assert.Contains("体力不足.", GameHost.Labels());
        Assert.DoesNotContain("OneButtonNoticeView", Screens);

        ResponeInvoker.Instance.Add((id, table, type) => calls.Add(id + ":" + type), "9", null, RET_TYPE.ERROR_NO_DATA);
        Engine.Step(0.1f);
        Assert.Equal("9:ERROR_NO_DATA", calls[1]);
        Assert.Contains("OneButtonNoticeView", Screens);
    }

    [Fact]
    public void QueuedRequestsStartOnTheNextFrame()
    {
        StartGame();
        PlayerSetting.ServerTime = 0;
        RequestInvoker.Instance.Add((handle, values) => handle(values), ServiceManager.Instance._GamePlayService.GetServerTimeAction, null);
        Assert.Equal(0, PlayerSetting.ServerTime);
        Engine.Run(0.5f);
        Assert.NotEqual(0, PlayerSetting.ServerTime);
    }

    [Fact]
    public void QueuedNetworkResultsAreTakenOnePerFrame()
    {
        StartGame();
        NetWorkInvoker.Instance.Works.Add(new NetRETWorks { Service = "UserService", Action = "loadSender" });
        NetWorkInvoker.Instance.Works.Add(new NetRETWorks { Service = "Other", Action = "x" });
        Engine.Step(0.1f);
        Assert.Single(NetWorkInvoker.Instance.Works);
        Engine.Step(0.1f);
        Assert.Empty(NetWorkInvoker.Instance.Works);
    }
}
