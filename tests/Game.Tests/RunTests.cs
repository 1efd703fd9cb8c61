/*
 * J16 start a run, J17 levels, J18 in-game HUD, J19 pause and quit, J20 cameras and layout: through
 * the example's start; the gameplay events are raised as the (absent) Lucas controller would.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Starts runs and checks how boosts, energy and coins are paid or refused, how level IDs are
/// queued, what the in-game HUD shows, how pause and quit work, and how the cameras and screen
/// anchors place things. Gameplay happens through NotifyManager events raised by Raise and through
/// commands, in the place of a character controller. Each run starts from StartGame through the
/// Ready page. Dispose runs after each case and clears the boost choice that SceneManager keeps for
/// the whole process.
/// </summary>
public class RunTests : GameTest, System.IDisposable
{
    /// <summary>The boosts chosen stay chosen in the process: none for the next test.</summary>
    public void Dispose()
    {
        // Two empty slots; a zero marks an empty slot.
        SceneManager.SelectedItem = new int[2];
    }

    /// <summary>Main screen, Ready page, Begin: the game scene with the HUD.</summary>
    private static void StartRun()
    {
        StartGame();
        Do("click MainView.MyBeginButton");
        Do("click MainView.MyBeginButton");
        Engine.Run(4f);
    }

    private static void Raise(NotifyEventTypes type, NotifyArgs args = null)
    {
        // The enum value's name is the event key in NotifyManager.
        NotifyManager.RaiseEvent(type.ToString(), args);
    }

    private static T Find<T>() where T : Component
    {
        return Object.FindObjectOfType<T>();
    }

    [Fact]
    public void BeginPaysTheBoostAndStartsTheRun()
    {
        StartGame();
        Do("click MainView.MyBeginButton");
        Do("click 2001001");
        Do("click 2001002");
        // The Ready page lists the chosen boost with its price and a tick.
        Assert.Contains("超级鞋  1000  x0  √", GameHost.Labels());
        Do("click MainView.MyBeginButton");
        Engine.Run(1f);
        Assert.Contains("LoadingWithPetView", Screens);
        // The loading tip is one of the contents of the tips table.
        Assert.Contains(Label("LoadingWithPetView/TipsWords"), ConfigManager.Instance.TipsDB._dataTable.Select(t => t.Content));
        Engine.Run(3f);
        // Starting the run takes 1500 coins for the two boosts (5000 down to 3500) and one energy
        // (5 down to 4).
        Assert.Equal(3500, Player.Coin);
        Assert.Equal(3500, ObjectManager.MyPkgModel.Coin);
        Assert.Equal(4, Player.Energy);
        Assert.Equal(new[] { 2001001, 2001002 }, StartJumpingCommand.CurrentChoose.BoostIDs);
        Assert.Equal(Configs.SceneName_Game, Application.loadedLevelName);
        // In the game scene no UI screen is open and the score starts at zero.
        Assert.Empty(Screens);
        Assert.Equal("0", Label("GamingView/ScoreLable"));
    }

    [Fact]
    public void ReadyPageTakesBoostsTheLevelAllows()
    {
        StartGame();
        Do("click MainView.MyBeginButton");
        Do("click 2001001");
        Do("click 2001002");
        Do("click 2001003");
        // The third boost needs level 3, so it is refused and the selection keeps the first two.
        Assert.Contains("需要等级3", GameHost.Labels());
        Assert.Equal(new[] { 2001001, 2001002 }, SceneManager.SelectedItem);
        // Pressing a chosen boost empties its slot to zero and leaves the other slot where it is.
        Do("click 2001001");
        Assert.Equal(new[] { 0, 2001002 }, SceneManager.SelectedItem);
        Assert.Equal("超级鞋 ", Label("ReadyView/SelectedLabel"));
    }

    [Fact]
    public void NoEnergyWarnsThenOffersTheEnergyShop()
    {
        StartGame();
        Do("click MainView.MyBeginButton");
        Player.Energy = 0;
        // Setting the last time to now means no energy has come back since.
        Player.LastTime = System.DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        Do("click MainView.MyBeginButton");
        // The first Begin with no energy shows a warning; three seconds later energy is still
        // zero.
        Assert.Contains("WarmingView", Screens);
        Engine.Run(3f);
        Assert.Equal(0, ObjectManager.MyPkgModel.Energy);
        // A second Begin offers the energy shop through a two-button dialog, and the game stays in
        // the UI scene.
        Do("click MainView.MyBeginButton");
        Assert.Contains("TwoButtonConfirmView", Screens);
        Assert.Equal(Configs.SceneName_UI, Application.loadedLevelName);
    }

    [Fact]
    public void TooFewCoinsForTheBoostsStopsTheStart()
    {
        StartGame();
        Do("click MainView.MyBeginButton");
        Do("click 2001002");
        // Coins are lowered on the server only: Begin shows a warning and no energy is spent.
        Player.Coin = 600;
        Do("click MainView.MyBeginButton");
        Assert.Contains("WarmingView", Screens);
        Assert.Equal(5, Player.Energy);
        // Lowering the local model too, from 5000 to 500, makes Begin show a one-button notice,
        // and the game stays in the UI scene.
        ObjectManager.MyPkgModel.DelCoin(4500);
        Do("click MainView.MyBeginButton");
        Assert.Contains("OneButtonNoticeView", Screens);
        Assert.Equal(Configs.SceneName_UI, Application.loadedLevelName);
    }

    [Fact]
    public void GetMapQueuesLevelsByDifficulty()
    {
        StartGame();
        PlanetModel planet = ObjectManager.MyPlanetModel;
        // Emptying the queue first means that the next requests alone fill it.
        planet.NetLevelIDs.Clear();
        planet.GetLevelModelByIndex(2, LevelTypes.Friend);
        // A friend level at index 2 and a fever level at index 12 queue nothing.
        planet.GetLevelModelByIndex(12, LevelTypes.Fever);
        Engine.Run(1f);
        Assert.Empty(planet.NetLevelIDs);
        planet.GetLevelModelByIndex(12, LevelTypes.Friend);
        Engine.Run(1f);
        // A friend level at index 12 queues ten IDs from "3001" to "3010", since "3" plus i in
        // three digits gives "3001" for i = 1.
        Assert.Equal(Enumerable.Range(1, 10).Select(i => "3" + i.ToString("D3")), planet.NetLevelIDs);
        planet.GetLevelModelByIndex(200, LevelTypes.Friend);
        Engine.Run(1f);
        // At index 200 the queue starts at "23001" and still holds ten IDs.
        Assert.Equal("23001", planet.NetLevelIDs.Peek());
        Assert.Equal(10, planet.NetLevelIDs.Count);
    }

    [Fact]
    public void HudFollowsScoreCoinsAndLetters()
    {
        StartRun();
        // A normal line gives 1500 points; the own line adds no points.
        new BreakLineCommand().Execute(BreakTypes.BreakNormalLine, 1500, string.Empty);
        new BreakLineCommand().Execute(BreakTypes.BreakOwnLine, 0, string.Empty);
        ObjectManager.MyLucasModel.BonusWord = "BO";
        // The score is shown with N0 group separators for the current culture.
        Assert.Equal(1500.ToString("N0"), Label("GamingView/ScoreLable"));
        Assert.Equal("200", Label("GamingView/CoinLable"));
        // The bonus letters that are active, in HUD order, spell the bonus word.
        Assert.Equal("BO", string.Concat(Find<GamingView>().BONUS.Where(l => l.gameObject.activeSelf).Select(l => l.name)));
    }

    [Fact]
    public void HudShowsFeverBarDangerFlagsAndHeldItems()
    {
        StartRun();
        GamingView hud = Find<GamingView>();
        // Fever lasts 10 seconds; after 3 the bar shows 7, and after 11 in all it is hidden.
        Raise(NotifyEventTypes.EventFeverIn, new UIEnergyCountClickArgs { Time = 10 });
        Engine.Run(3f);
        Assert.True(hud.BonusBarGroup.activeSelf);
        Assert.Equal("7", hud.TimeLable.text);
        Engine.Run(8f);
        Assert.False(hud.BonusBarGroup.activeSelf);

        // A Flag sprite is placed under the warning template so that each warning made from it
        // carries a sprite that can be checked.
        new GameObject("Flag").AddComponent<UISprite>().transform.parent = hud.WarmingTag.transform;
        // Showing a warning at x = 30 adds one entry to the warning group.
        Raise(NotifyEventTypes.EventShowWarning, new EventWarningArgs { PosX = 30 });
        Assert.Equal(1, hud.WarmingGroup.transform.childCount);
        // Changing the warning at the same x sets the entry's flag sprite.
        Raise(NotifyEventTypes.EventChangeWarning, new EventWarningArgs { PosX = 30 });
        Assert.Equal("icon_zaj", hud.WarmingGroup.transform.GetChild(0).FindChild("Flag").GetComponent<UISprite>().spriteName);
        // The unavailable event hides the whole group.
        Raise(NotifyEventTypes.EventWarningUnavailable);
        Assert.False(hud.WarmingGroup.activeSelf);
        // Hiding the warning at x = 30 removes the entry after a short step.
        Raise(NotifyEventTypes.EventHideWarning, new EventWarningArgs { PosX = 30 });
        Engine.Run(0.1f);
        Assert.Equal(0, hud.WarmingGroup.transform.childCount);

        GamingViewItems items = Find<GamingViewItems>();
        Raise(NotifyEventTypes.EventItemGet, new ItemGetWarnLoseArgs { Type = ItemTypes.Magnet });
        Raise(NotifyEventTypes.EventItemGet, new ItemGetWarnLoseArgs { Type = ItemTypes.Shield });
        Raise(NotifyEventTypes.EventItemGet, new ItemGetWarnLoseArgs { Type = ItemTypes.AntiMagnet });
        // After magnet, shield and anti-magnet are picked up, the anti-magnet sits at x 0 and the
        // shield at x 70.
        Assert.Equal(new[] { 0f, 70f }, new[] { "AntiMagnet", "Shield" }.Select(n => items.Items.Find(i => i.name == n).transform.localPosition.x));
        Raise(NotifyEventTypes.EventItemLose, new ItemGetWarnLoseArgs { Type = ItemTypes.Shield });
        // Losing the shield leaves only the anti-magnet showing.
        Assert.Equal(new[] { "AntiMagnet" }, items.Items.Where(i => i.activeSelf).Select(i => i.name));
    }

    [Fact]
    public void PauseStopsTimeAndGoOnResumes()
    {
        StartRun();
        Do("click GamingView.MyStopButton");
        Assert.Contains("GamePause", Screens);
        // Pause stops time completely, and Go On sets the scale back to 1.
        Assert.Equal(0f, Time.timeScale);
        // The pause screen shows the run's chosen task.
        Assert.Equal("当前任务/" + ObjectManager.MyTaskModel.TaskChoice.SimpleDescription, Label("GamePause/MissionName"));
        Do("click GamePauseView.MyGoOnButton");
        Assert.DoesNotContain("GamePause", Screens);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void QuittingEndsTheRunAndTheNextStartsFromZero()
    {
        StartRun();
        // A score of 900 before quitting checks that the next run does not keep it.
        ObjectManager.MyLucasModel.Score = 900;
        Do("click GamingView.MyStopButton");
        Do("click GamePauseView.MyExitButton");
        Engine.Run(2f);
        Assert.Equal(Configs.SceneName_UI, Application.loadedLevelName);
        Assert.DoesNotContain("GamePause", Screens);
        // Quitting puts the time scale back to 1 and returns to the UI scene.
        Assert.Equal(1f, Time.timeScale);
        Do("click GameOverCounttingView.RecieveReturnButton");
        Do("click MainView.MyBeginButton");
        Do("click MainView.MyBeginButton");
        Engine.Run(4f);
        // The next run starts again from score zero.
        Assert.Equal("0", Label("GamingView/ScoreLable"));
    }

    [Fact]
    public void CameraFollowsLucasAndMovesOnFeverDyingAndRescue()
    {
        StartRun();
        CameraMainManager cam = Find<CameraMainManager>();
        Transform lucas = ObjectManager.MyLucasObj.transform;
        lucas.position = new Vector3(0, 100, 0);
        cam.K = 2;
        cam.InitPos(lucas);
        // InitPos puts the camera 25 above the character at y = 125 and sets depth to -100 × 1920
        // / 1080.
        Assert.Equal(new Vector3(0, 125, -100f * 1920 / 1080), cam.transform.position);
        cam.Folloing();
        // While the character does not move, following keeps the camera at 125.
        Assert.Equal(125, cam.transform.position.y, 3);
        lucas.position = new Vector3(0, 200, 0);
        cam.Folloing();
        // With the character 100 higher, one follow step moves the camera up by 100 × K ×
        // deltaTime.
        Assert.Equal(125 + 100 * 2 * Time.deltaTime, cam.transform.position.y, 3);
        Raise(NotifyEventTypes.EventFeverEnter);
        // Fever entry hides the main camera, and fever-in shows it again at y = 235.
        Assert.False(cam.gameObject.activeSelf);
        Raise(NotifyEventTypes.EventFeverIn, new UIEnergyCountClickArgs { Time = 1 });
        Assert.True(cam.gameObject.activeSelf);
        Assert.Equal(235, cam.transform.position.y, 3);
        float before = cam.transform.position.y;
        Raise(NotifyEventTypes.EventDying);
        cam.Folloing();
        // While dying, following moves the camera down.
        Assert.True(cam.transform.position.y < before);
        Raise(NotifyEventTypes.EventRescue);
        before = cam.transform.position.y;
        cam.Folloing();
        // After rescue, the camera closes on 200 + 85 by (target − current) × K × deltaTime per
        // step.
        Assert.Equal(before + (200 + 85 - before) * 2 * Time.deltaTime, cam.transform.position.y, 3);
    }

    [Fact]
    public void FeverOverlayShakeAndBackgroundBands()
    {
        StartRun();
        // The fever camera exists only after the fever-entry event.
        Assert.Empty(Object.FindObjectsOfType<CameraFeverManager>());
        Raise(NotifyEventTypes.EventFeverEnter);
        CameraFeverManager fever = Find<CameraFeverManager>();
        // On entry no text animation has played; on exit the character's exit animation plays.
        Assert.Equal(string.Empty, fever.AnimText.animation.LastPlayed);
        Raise(NotifyEventTypes.EventFeverExit);
        Assert.Equal("FeverExit_Lucas", fever.AnimLucas.animation.LastPlayed);

        CameraShake shake = Find<CameraShake>();
        shake.K = 50;
        shake.Speed0 = 100;
        shake.Attenuate = 0.9f;
        shake.Times = 2;
        shake.Shake();
        // After 0.3 seconds in steps of 0.02 the shake has moved the camera off zero; by 20
        // seconds it has stopped.
        Engine.Run(0.3f, 0.02f);
        Assert.NotEqual(0f, shake.transform.position.y);
        Engine.Run(20f, 0.02f);
        Assert.False(shake.m_isShake);

        Transform cam = Camera.main.transform;
        cam.position = new Vector3(0, 4000, 0);
        ObjectManager.MyLucasModel.PosLevel = 12;
        Engine.Step(0.02f);
        // With the camera at 4000, (4000 − 30.5 − 3840) × 0.09375 + 720 = 129.5 × 0.09375 + 720 ≈
        // 732.14.
        Assert.Equal((4000 - 30.5f - 3840) * 0.09375f + 720, Find<CameraBGManager>().transform.position.y, 2);
    }

    [Fact]
    public void UiCameraAndAnchorsFitATallScreen()
    {
        // A 1080×2160 screen, taller than the default 1080×1920.
        Screen.SetSize(1080, 2160);
        try
        {
            StartGame();
            // The orthographic size is 2160 / 1920 = 1.125.
            Assert.Equal(1.125f, Find<CameraUIManager>().GetComponent<Camera>().orthographicSize, 3);
            GameObject sprite = new GameObject("BG");
            sprite.transform.localScale = new Vector3(720, 1280, 1);
            GameObject top = new GameObject("Top");
            top.transform.localPosition = new Vector3(0, 439, 0);
            GameObject holder = new GameObject("Anchors");
            AnchorCenter center = holder.AddComponent<AnchorCenter>();
            center.ScaleChange = new List<UISprite> { sprite.AddComponent<UISprite>() };
            // Empty lists, so only the sprite and the top object are adjusted.
            center.Panels = new List<UIPanel>();
            center.ScrollBars = new List<UIScrollBar>();
            AnchorTop anchorTop = holder.AddComponent<AnchorTop>();
            anchorTop.PosChangeRl = new List<GameObject>();
            anchorTop.PosChangeAb = new List<GameObject> { top };
            Engine.Step(0.02f);
            // At a width of 1080, a 720-wide layout is scaled by 1.5, so 2160 / 1.5 = 1440 = 1280
            // + 160 fits the height; the top anchor moves down by the same 160, from 439 to 279.
            Assert.Equal(1280 + 160, sprite.transform.localScale.y, 0);
            Assert.Equal(439 - 160, top.transform.localPosition.y, 0);
        }
        finally
        {
            // The default size is put back even when an assertion fails, so later cases see
            // 1080×1920.
            Screen.SetSize(1080, 1920);
        }
    }
}
