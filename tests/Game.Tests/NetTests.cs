/*
 * J45: queued numbered server actions (CoroutineManager on GameNetThreadServiceManager), HttpSender
 * posting JSON to the server stand-in, and the invokers the resident scripts run each frame.
 */
using System.Collections;
using System.Collections.Generic;
using GameNet.GameNetController;
using GameNet.GameNetData;
using GameNet.GameNetSender;
using UnityEngine;
using Xunit;

public class NetTests : GameTest
{
    [Fact]
    public void NumberedActionsRunOneAtATimeAndHttpSenderReachesTheServer()
    {
        // The rank-list handler records the RetType of each event it receives.
        StartGame();
        List<RET_TYPE> results = new List<RET_TYPE>();
        NotifyManager.StandardDelegate onList = e => results.Add(((ReturnRetErrorEventArgs)e).RetType);
        NotifyManager.AddEventHandler(NotifyEventTypes.ActionGetGateServerWorldRankList.ToString(), onList);
        // Three actions are queued: the rank list twice (the second with false and "a") and then
        // the friend list. Only the rank-list event is subscribed, so two results are expected.
        CoroutineManager.Instance.MyStartCoroutine(GameNetThreadServiceManager.ACTION_GET_GATE_SERVER_WORLD_RANK_PLAYER_LIST);
        CoroutineManager.Instance.MyStartCoroutine(GameNetThreadServiceManager.ACTION_GET_GATE_SERVER_WORLD_RANK_PLAYER_LIST, false, "a");
        CoroutineManager.Instance.MyStartCoroutine(GameNetThreadServiceManager.ACTION_GET_GATE_SERVER_FRIEND_LIST);
        Engine.Run(1f);
        // The handler is removed so it does not keep receiving rank-list events after this test.
        NotifyManager.RemoveEventHandler(NotifyEventTypes.ActionGetGateServerWorldRankList.ToString(), onList);
        Assert.Equal(new[] { RET_TYPE.ERROR_UNKNOW, RET_TYPE.ERROR_UNKNOW }, results);

        // Both senders post the JSON body and return the reply parsed into a Hashtable. A ret of 0
        // marks success.
        Hashtable reply = HttpSender<Hashtable>.RequstServerForData(
            "{\"service\":\"InitService\",\"action\":\"serverTime\",\"params\":\"{}\",\"from\":\"g\"}");
        Assert.Equal(0, reply["ret"]);
        Assert.IsType<int>(reply["server_time"]);
        reply = HttpSender<Hashtable>.RequstGateServerForData(
            "{\"service\":\"UserService\",\"action\":\"getLifeNum\",\"params\":\"{}\",\"from\":\"g\"}");
        Assert.Equal(0, reply["ret"]);
        Assert.Equal(0, reply["ask"]);

        // the test request posts its command and waits for its own write, each time
        for (int i = 0; i < 2; i++)
        {
            // The request runs on a worker thread, so a hang fails the 10 second Wait instead of
            // blocking the whole test run.
            System.Threading.Tasks.Task<Hashtable> test = System.Threading.Tasks.Task.Run(() => HttpSender<Hashtable>.GetPostServerRequstTestString(
                "{\"service\":\"InitService\",\"action\":\"serverTime\",\"params\":\"{}\",\"from\":\"g\"}"));
            Assert.True(test.Wait(10000));
            Assert.IsType<int>(test.Result["server_time"]);
        }
    }

    [Fact]
    public void UnZipPhpReadsTheWholeZlibText()
    {
        // 300 repeated characters plus a short JSON tail must all come back, not only a prefix of
        // the text.
        string text = new string('a', 300) + "{\"ret\":0}";
        System.IO.MemoryStream packed = new System.IO.MemoryStream();
        using (System.IO.Compression.ZLibStream zip = new System.IO.Compression.ZLibStream(packed, System.IO.Compression.CompressionLevel.Optimal))
        {
            zip.Write(System.Text.Encoding.ASCII.GetBytes(text));
        }
        // Latin1 maps each byte from 0 to 255 to one char, so the compressed bytes pass through
        // the string unchanged.
        Assert.Equal(text, HttpSender<Hashtable>.UnZipPhp(System.Text.Encoding.Latin1.GetString(packed.ToArray())));
    }

    [Fact]
    public void HttpSenderGivesNullWhenNothingAnswers()
    {
        GameHost.Start();
        // With the server disposed nothing answers, and the sender is expected to return null
        // rather than throw.
        GameHost.Server.Dispose();
        Assert.Null(HttpSender<Hashtable>.RequstServerForData("{}"));
    }

    [Fact]
    public void QueuedRepliesReachTheirHandlersAndShowTheirErrors()
    {
        StartGame();
        List<string> calls = new List<string>();
        Hashtable data = new Hashtable();
        // Entry "7" receives its own table by reference, so the logged check prints True. It also
        // shows a toast with its error text.
        ResponeInvoker.Instance.Add((id, table, type) => calls.Add(id + ":" + type + ":" + (table == data)), "7", data, RET_TYPE.ERROR_GAME_LIVE);
        // The null-handler entry is skipped without stopping the step, and its ERROR_NO_DATA shows
        // no OneButtonNoticeView. The same type with a handler, added next, does show one.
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

        // a handler that throws keeps neither the queue nor the replies after it
        ResponeInvoker.Instance.Add((id, table, type) => { throw new System.InvalidOperationException(); }, "10", null, RET_TYPE.SUCESS);
        // "11" is queued in the same frame as the throwing "10" and never runs. "12", queued on
        // the next frame, does run, so the queue still works.
        ResponeInvoker.Instance.Add((id, table, type) => calls.Add(id), "11", null, RET_TYPE.SUCESS);
        Engine.Step(0.1f);
        ResponeInvoker.Instance.Add((id, table, type) => calls.Add(id), "12", null, RET_TYPE.SUCESS);
        Engine.Step(0.1f);
        // The range skips the first two entries, "7:…" and "9:…".
        Assert.Equal(new[] { "11", "12" }, calls.GetRange(2, calls.Count - 2));
    }

    [Fact]
    public void QueuedRequestsStartOnTheNextFrame()
    {
        StartGame();
        // ServerTime is zeroed so that the later NotEqual shows the queued request ran.
        PlayerSetting.ServerTime = 0;
        // The first entry throws. The second passes GetServerTimeAction to the handle it is given.
        RequestInvoker.Instance.Add((handle, values) => { throw new System.InvalidOperationException(); }, null, null);
        RequestInvoker.Instance.Add((handle, values) => handle(values), ServiceManager.Instance._GamePlayService.GetServerTimeAction, null);
        // Adding a request runs nothing at once; the value changes only after frames run.
        Assert.Equal(0, PlayerSetting.ServerTime);
        Engine.Run(0.5f);
        Assert.NotEqual(0, PlayerSetting.ServerTime);
    }

    [Fact]
    public void QueuedNetworkResultsAreTakenOnePerFrame()
    {
        StartGame();
        // Two results are queued and each step removes one. The unrecognized "Other" service is
        // removed all the same.
        NetWorkInvoker.Instance.Works.Add(new NetRETWorks { Service = "UserService", Action = "loadSender" });
        NetWorkInvoker.Instance.Works.Add(new NetRETWorks { Service = "Other", Action = "x" });
        Engine.Step(0.1f);
        Assert.Single(NetWorkInvoker.Instance.Works);
        Engine.Step(0.1f);
        Assert.Empty(NetWorkInvoker.Instance.Works);
    }
}
