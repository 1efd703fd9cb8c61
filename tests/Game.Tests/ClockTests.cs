/*
 * J2 version check, notice and server time, J3 keep-alive, J4 energy clock, J5 player settings
 * kept across runs: through the example's start (as its own process for J5) and the services'
 * public calls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ClockTests : GameTest
{
    /// <summary>
    /// Current Unix time in seconds, the unit that Player.LastTime and PlayerSetting.ServerTime are
    /// compared in.
    /// </summary>
    private static long Now
    {
        get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
    }

    private static string EnergySprite
    {
        // Picks the first line of the label dump that mentions EnergyNumSprite and returns the
        // text between its first '[' and the following ']'; First throws if no such line exists.
        get { return GameHost.Labels().Split('\n').First(l => l.Contains("EnergyNumSprite")).Split('[', ']')[1]; }
    }

    /// <summary>
    /// Sets the server player's energy and last-not-full time after Start but before any frame
    /// runs, so the login the frames perform reads these values; for example, secondsSinceNotFull
    /// 10 gives LastTime = Now - 10.
    /// </summary>
    private static void StartWithEnergy(int energy, long secondsSinceNotFull)
    {
        GameHost.Start();
        Player.Energy = energy;
        Player.LastTime = Now - secondsSinceNotFull;
        Engine.Run(3f);
    }

    [Fact]
    public void VersionNoticeAndServerTimeComeFromTheServer()
    {
        StartGame();
        List<string> raised = new List<string>();
        NotifyManager.StandardDelegate onOk = e => raised.Add("ok");
        NotifyManager.AddEventHandler(NotifyEventTypes.ActionCheckVersionOK.ToString(), onOk);
        // ServerTime is zeroed so that the range check below can only pass if the server-time
        // reply wrote it.
        PlayerSetting.ServerTime = 0;
        Player.NoticeInfo = "维护通知";
        ServiceManager.Instance.Request(ServiceManager.Instance._InitService.CheckVersionAction, PlayerSetting.Version);
        ServiceManager.Instance.Request(ServiceManager.Instance._InitService.getNoticeInfoRequest);
        ServiceManager.Instance.Request(ServiceManager.Instance._GamePlayService.GetServerTimeAction);
        Engine.Run(1f);
        // The handler is removed before the asserts, so a failing check does not leave it
        // registered to record events in later tests.
        NotifyManager.RemoveEventHandler(NotifyEventTypes.ActionCheckVersionOK.ToString(), onOk);
        Assert.Equal(new[] { "ok" }, raised);
        // The window allows a few seconds between the server stamping the time and this check.
        Assert.InRange(PlayerSetting.ServerTime, Now - 5, Now + 1);
        Assert.Equal("维护通知", ObjectManager.MyPkgModel.NoticeInfo);
        // A successful version check raises no retry-or-quit popup; the empty-version case below
        // shows one.
        Assert.DoesNotContain("TwoButtonConfirmView", Screens);
    }

    [Fact]
    public void AnEmptyVersionIsRefusedWithRetryOrQuit()
    {
        StartGame();
        ServiceManager.Instance.Request(ServiceManager.Instance._InitService.CheckVersionAction, string.Empty);
        Engine.Run(1f);
        Assert.Contains("TwoButtonConfirmView", Screens);
    }

    [Fact]
    public void KeepAliveGoesEveryTenMinutesOfGameTimeButNotWhilePaused()
    {
        StartGame();
        Assert.Equal(0, Player.KeepLives);
        // Ten minutes of frames at timeScale 1 produce exactly one keep-alive.
        Engine.Run(600f, 1f);
        Assert.Equal(1, Player.KeepLives);
        // With timeScale 0, twenty minutes of frames add no keep-alive, so the timer follows game
        // time rather than wall time.
        Time.timeScale = 0f;
        Engine.Run(1200f, 1f);
        // The scale is restored before the assert, so a failure cannot leave the engine paused for
        // the tests that follow.
        Time.timeScale = 1f;
        Assert.Equal(1, Player.KeepLives);
        // One more ten-minute span gives the second keep-alive, so the paused span counted toward
        // nothing.
        Engine.Run(600f, 1f);
        Assert.Equal(2, Player.KeepLives);
    }

    [Fact]
    public void EnergyRegainsOnePointEveryTenMinutesWithACountdownUntilFull()
    {
        // Energy 3 with 10 seconds gone leaves 600 - 10 = 590 seconds, about 09:50, on the
        // countdown.
        StartWithEnergy(3, 10);
        Assert.Equal("2_3", EnergySprite);
        Assert.StartsWith("09:", Label("MainView/TimeCountLable"));
        Engine.Run(600f, 1f);
        Assert.Equal("2_4", EnergySprite);
        Assert.StartsWith("09:", Label("MainView/TimeCountLable"));
        Engine.Run(600f, 1f);
        Assert.Equal("2_5", EnergySprite);
        // At the cap of 5 the countdown label is gone, so Label returns null.
        Assert.Null(Label("MainView/TimeCountLable"));
    }

    [Fact]
    public void GetInfoResyncsEnergyAndTheSpriteCountsUpToItShowingTheExtraAboveFive()
    {
        // 600 - 250 = 350 seconds left, and the 3-second start run brings that to about 347
        // seconds, so the label reads 05:4x.
        StartWithEnergy(1, 250);
        Assert.StartsWith("05:4", Label("MainView/TimeCountLable"));
        // The server's energy is raised past the cap, and GetLifeInfo makes the client pick up the
        // new value.
        Player.Energy = 7;
        ServiceManager.Instance.Request(ServiceManager.Instance._UserService.GetLifeInfoAction);
        List<string> shown = new List<string>();
        // Twenty 0.05-second steps cover one second; only changes in the shown text are kept, so
        // the list is the sequence the sprite steps through. A missing extra label concatenates as
        // nothing.
        for (int i = 0; i < 20; i++)
        {
            Engine.Step(0.05f);
            string shownNow = EnergySprite + Label("MainView/ExtraEnergyLable");
            if (shown.Count == 0 || shown[shown.Count - 1] != shownNow)
            {
                shown.Add(shownNow);
            }
        }
        // The sprite counts up one point per change and stops at 5; the two points above the cap
        // show only in the extra label.
        Assert.Equal(new[] { "2_1", "2_2", "2_3", "2_4", "2_5", "2_5+1", "2_5+2" }, shown);
        Assert.Null(Label("MainView/TimeCountLable"));
    }

    [Fact]
    public void TheClockCatchesUpOnWholeTenMinutesAwayAndCountsTheRest()
    {
        StartWithEnergy(1, 0);
        // 2450 - 1000 = 1450 seconds away: two whole 600-second points (1200) are added to the 1
        // energy, giving 3, and 250 seconds count toward the next point.
        NotifyManager.RaiseEvent(NotifyEventTypes.ActionClockStart.ToString(),
            new ActionClockArgs { TimeCurrent = 2450, TimeLastNotFull = 1000 });
        Engine.Step(0.1f);
        // 600 - 250 = 350 seconds remain, shown as 05:50.
        Assert.Equal("05:50", Label("MainView/TimeCountLable"));
        Engine.Run(1f);
        Assert.Equal("2_3", EnergySprite);
        // Hours away fill energy up to 5, no further.
        NotifyManager.RaiseEvent(NotifyEventTypes.ActionClockStart.ToString(),
            new ActionClockArgs { TimeCurrent = 30000, TimeLastNotFull = 1000 });
        // 30000 - 1000 = 29000 seconds would be 48 points, but energy is capped at 5. No frame
        // runs before this check, so the cap must already be applied while the event is handled.
        Assert.Equal(5, ObjectManager.MyPkgModel.Energy);
    }

    [Fact]
    public void SettingsAreKeptAcrossRuns()
    {
        // A fresh, uniquely named directory means the first run starts with no PlayerPrefs.json
        // and no other test shares the file.
        string dir = Path.Combine(Path.GetTempPath(), "settings-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        // Each run buys coins before opening the settings; the CoinAdd sound shows that sound was
        // still on during the first run's purchase, and the second run's silence shows the saved
        // sound-off setting.
        string buy = "click MainView.MyBuyCoinButton\nclick 5001101.BuyButton\nclick BuyCoinView.MyReturnButton\n";
        // The first run turns sound off and presses sensitivity up twice, which ends at 1.2.
        string first = RunExample(dir, buy + "click MainView.MySettingButton\nclick SettingView.MySoundButton\n" +
            "click SettingView.MySensitivityUpButton\nclick SettingView.MySensitivityUpButton\nlabels\n");
        Assert.Contains("SoundLabel: 关", first);
        Assert.Contains("MusicLabel: 开", first);
        Assert.Contains("SensitivityLabel: 1.2", first);
        Assert.Contains("AudioManager.Play CoinAdd", first);
        // The first run's saved prefs are kept so the identifier written there can be compared
        // after the second run.
        string id = File.ReadAllText(Path.Combine(dir, "PlayerPrefs.json"));
        // The second run reads the labels before touching anything, so they can only show values
        // loaded from the file; its music click is then saved.
        string second = RunExample(dir, buy + "click MainView.MySettingButton\nlabels\nclick SettingView.MyMusicButton\n");
        Assert.Contains("SoundLabel: 关", second);
        Assert.Contains("MusicLabel: 开", second);
        Assert.Contains("SensitivityLabel: 1.2", second);
        Assert.DoesNotContain("AudioManager.Play", second);
        string prefs = File.ReadAllText(Path.Combine(dir, "PlayerPrefs.json"));
        // The music click in the second run is written as 0.
        Assert.Contains("\"IsMusic\":0", prefs);
        // Everything from IDKey to the end of the file must match, so the second run reuses the
        // identifier instead of writing a new one.
        Assert.Equal(id.Substring(id.IndexOf("IDKey")), prefs.Substring(prefs.IndexOf("IDKey")));
        Directory.Delete(dir, true);
    }

    /// <summary>The example run as its own process in dir (its PlayerPrefs.json there), fed these lines.</summary>
    private static string RunExample(string dir, string input)
    {
        // The example is started through dotnet from the test output folder, with its working
        // directory set to dir so that it reads and writes the PlayerPrefs.json in that directory.
        ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Example.dll") + "\"")
        {
            WorkingDirectory = dir,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            UseShellExecute = false,
        };
        using (Process process = Process.Start(start))
        {
            process.StandardInput.Write(input);
            // Closing stdin signals the end of input to the example, and all output is read before
            // WaitForExit so a full output pipe cannot block the child.
            process.StandardInput.Close();
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }
    }
}
