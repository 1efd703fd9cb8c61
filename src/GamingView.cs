/*
 * Drives the in-game overlay: score and coin labels follow the player model, bonus letters light
 * up as collected, and the mission area swaps between a tip, a five-second mission display and the
 * boost bar. Handlers are bound once in Awake; OnEnable refreshes labels, resets game-over flags
 * and clears old danger flags once network data is loaded. Update runs three timers: the mission
 * display countdown, a queued mission-complete display held back while the boost bar shows, and
 * the boost bar shrink with its seconds label. Danger flags are spawned per position and kept in
 * WarmingFlags for later change or removal.
 */
using System; 
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pairs a spawned danger flag with the horizontal position it was raised for; that position is its
/// key when the flag is changed or hidden.
/// </summary>
class WarmingFlag
{
    public GameObject TheFlag;
    public int ID;
}
public class GamingView : View
{
    /// <summary>
    /// Set by TaskCompleteHandler; Update shows the mission only after the boost bar is hidden,
    /// then clears it.
    /// </summary>
    private bool m_showMissionComplete = false;
    /// <summary>
    /// False while the mission display countdown runs; Update sets it back to true when
    /// m_showMissionTime runs out.
    /// </summary>
    private bool hasReturnToBonus = true;
    private bool hasRigist = false;
    private float m_showMissionTime = 0;
    /// <summary>
    /// Seconds left on the boost bar, also shown by TimeLable; totleTime holds the full boost
    /// duration and sets the bar's shrink rate.
    /// </summary>
    private float BarCountting = 0;
    private int totleTime = 1;
    // 警报标识
    private List<WarmingFlag> WarmingFlags = new List<WarmingFlag>();

    #region 组件
    // 出击中断按钮。
    public GameObject Break;
    public Camera UICamera;
    //警报
    public GameObject WarmingTag;
    // Bonus字母组
    public GameObject BonusImageGroup;
    // 任务组
    public GameObject MissionGroup;
    //Bonus加速条组
    public GameObject BonusBarGroup;
    // 任务提示组
    public GameObject MissionTipsGroup;
    //警报组
    public GameObject WarmingGroup;
    // 活力绿条
    public Transform TimeCountter;
    // 出击中的任务描述
    public UILabel MissionDetailLable;
    // 出击中的任务名称
    public UILabel MissionName;
    // 出击中的任务奖励
    public UILabel MissionRewardNum;
    // 当前分数
    public UILabel ScoreLable;
    // 当前金钱
    public UILabel CoinLable;
    //Bonus字母组件
    public UISprite[] BONUS;
    // 任务提示区域
    public GameObject MissionTipGroup;
    // 出击中断按钮
    public GameObject StopButton;
    //活力加成倒计时文字
    public UILabel TimeLable;
    #endregion

    void Awake()
    { 
        if (!hasRigist)
        {
            RegisterEventHandler();
            hasRigist = true;
        }
    }
    void Start()
    { 
        TimeCountter.gameObject.SetActive(false);
        BonusBarGroup.SetActive(false);
        // The template flag is parked far off-screen; ShowWarmingEvent places each copy made from
        // it on its own.
        WarmingTag.gameObject.transform.localPosition = new Vector3(1000, 1000, 1000);
    }

    void OnEnable()
    {
 
        // Only once network data is loaded does enabling refresh the labels, reset GameOverView's
        // level-up and rank flags and destroy flags left from the previous run.
        if (Service.HasLoadNetData)
        {
            SetData();
            GameOverView.hasLevelUp = false;
            GameOverView.hasRankChange = false;
            ClearAllFlag();
        }
    }

    void ShowMissionTips()
    {
        BonusImageGroup.SetActive(true);
        TimeCountter.gameObject.SetActive(false);
        MissionGroup.SetActive(false);
        BonusBarGroup.SetActive(false);
        MissionName.text = "任务：" + ObjectManager.MyTaskModel.TaskChoice.Description;
        MissionRewardNum.text = ObjectManager.MyTaskModel.TaskChoice.RewardCoins.ToString();
            // Shows the mission name and reward; FirstJumpEvent plays the hide clip on the first
            // jump.
            MissionTipsGroup.animation.Play("MissionTipShow");
    }

    // 缓动显示任务
    void Update()
    {
        
        // Mission display countdown, started at 5 seconds by ShowMission; when it ends the mission
        // slides out unless the guide is running, and resetting the flag stops it from firing
        // again.
        if (!hasReturnToBonus)
        {
            if (m_showMissionTime > 0)
            {
                m_showMissionTime -= Time.deltaTime;
            }
            else
            {
                if (!PlayerSetting.IsGuide)
                {
                    StartCoroutine(HideMission());
                }
                hasReturnToBonus = true;
            }
        }

        if (m_showMissionComplete)
        {
            // A completed mission is shown only when the boost bar is inactive, so it waits out a
            // running boost rather than covering it.
            if (!TimeCountter.gameObject.activeSelf)
            {
                ShowMission();
                m_showMissionComplete = false;
            }
        }

        if (BarCountting > 0)
        {
            // The bar starts 442 wide and shrinks by 442/totleTime per second, so a 10-second
            // boost loses 44.2 per second; shrinking stops once the width is 0.5 or less.
            if (TimeCountter.gameObject.transform.localScale.x > 0.5f)
            {
                TimeCountter.gameObject.transform.localScale -= new Vector3(Time.deltaTime * (442f / totleTime), 0, 0);
            }

            // The label truncates, so 3.7 seconds left shows as 3.
            TimeLable.text = ((int)BarCountting).ToString();
            BarCountting -= Time.deltaTime;
        }
    }

    void ShowMission()
    {
        BonusImageGroup.SetActive(true);
        BonusImageGroup.animation.Play("LetterHide");
        MissionGroup.SetActive(true);
        MissionGroup.animation.Play("MissionShow");
        // Five seconds before Update starts HideMission.
        m_showMissionTime = 5;
        hasReturnToBonus = false;
    }

    IEnumerator HideMission()
    {
        MissionGroup.SetActive(true);
        MissionGroup.animation.Play("MissionHide");
        // Waits for the hide clip to finish before swapping back to the letters, so the two
        // animations do not overlap.
        yield return new WaitForSeconds(MissionGroup.animation.GetClip("MissionHide").length);
        BonusImageGroup.SetActive(true);
        BonusImageGroup.animation.Play("LetterShow");
        TimeCountter.gameObject.SetActive(false);
        MissionGroup.SetActive(false);
        BonusBarGroup.SetActive(false);
    }

    public void SetData()
    {
        if (ObjectManager.MyLucasModel != null)
        {
            ScoreLable.text = ObjectManager.MyLucasModel.Score.ToString("N0");
            CoinLable.text = ObjectManager.MyLucasModel.Coin.ToString("N0");
        }

        // The guide layout is set here and again at the end, because ShowMissionTips or
        // ShowMission below change the same groups; the final block restores it.
        if (PlayerSetting.IsGuide)
        {
            BonusImageGroup.SetActive(true);
            MissionTipGroup.SetActive(false);
            MissionGroup.SetActive(false);
            BonusBarGroup.SetActive(true);
            StopButton.SetActive(false);
        }
        else
        {
            BonusImageGroup.SetActive(true);
            MissionTipGroup.SetActive(true);
            MissionGroup.SetActive(true);
            BonusBarGroup.SetActive(false);
            StopButton.SetActive(true);
        }
        // All letters start hidden; BonusWordChangeHandle turns them on as the model's BonusWord
        // gains them.
        CommonTools.ApplyAllItem(BONUS, item =>
        {
            item.gameObject.SetActive(false);
        });

        if (ObjectManager.MyTaskModel.TaskChoice != null)
        {
            MissionTipsGroup.SetActive(true);
            if (ObjectManager.MyTaskModel.TaskChoice.TaskSucess) { MissionDetailLable.text = ObjectManager.MyTaskModel.TaskChoice.Description + "  (完成)"; }
            else { MissionDetailLable.text = ObjectManager.MyTaskModel.TaskChoice.Description; }
            ShowMissionTips();
        }
        else
        {
            // With no mission chosen, the tip is hidden and the mission group shows the
            // tasks-used-up text instead.
            MissionTipsGroup.SetActive(false);
            ShowMission();
            MissionDetailLable.text = CommonTools.LanguageEnumToContentString(LanguageType.TaskUseOut);
        }
        
        if (PlayerSetting.IsGuide)
        {
            BonusImageGroup.SetActive(true);
            MissionTipGroup.SetActive(false);
            MissionGroup.SetActive(false);
            BonusBarGroup.SetActive(true);
            StopButton.SetActive(false);
        }
    }

    void MyStopButton()
    {
        new PauseJumpingCommand().Execute();
    }

    #region 类成员方法
    void ScoreChangeHandle(NotifyArgs e)
    {
        ScoreLable.text = ObjectManager.MyLucasModel.Score.ToString("N0");
    }

    void CoinChangeHandle(NotifyArgs e)
    {
        CoinLable.text = ObjectManager.MyLucasModel.Coin.ToString("N0");
    }

    void ExperienceChangeHandle(NotifyArgs e)
    {
    }


    void PosLevelChangeHandle(NotifyArgs e)
    {
    }

    void BonusWordChangeHandle(NotifyArgs e)
    {
        CommonTools.ApplyAllItem(BONUS, _letter =>
        {
            // A letter shows when BonusWord contains its object name; hidden letters have their
            // tween reset, so they pop again when collected anew.
            if (ObjectManager.MyLucasModel.BonusWord.Contains(_letter.name))
            {
                _letter.gameObject.SetActive(true);
                _letter.GetComponent<TweenScale>().Play(true);
            }
            else {
                _letter.gameObject.SetActive(false);
                        _letter.GetComponent<TweenScale>().Reset();
            }

        });
    }

    void TaskCompleteHandler(NotifyArgs e)
    {
        // Only queues the display; Update shows it once the boost bar is gone.
        m_showMissionComplete = true;
        MissionDetailLable.text = ObjectManager.MyTaskModel.TaskChoice.Description + "  (完成)";
    }

    /// <summary>
    /// 回复时间倒计时
    /// </summary>
    /// <param name="e"></param>
    void EnterFeverHandler(NotifyArgs e)
    {
        StopCoroutine("BeginCountFever");
        StartCoroutine("BeginCountFever", e);
    }

    IEnumerator BeginCountFever(NotifyArgs e)
    {
        UIEnergyCountClickArgs _UIEnergyCountClickArgs = e as UIEnergyCountClickArgs;
        // Resets the bar to its full width of 442 so Update's shrink rate matches the new
        // duration.
        TimeCountter.localScale = new Vector3(442, TimeCountter.transform.localScale.y, TimeCountter.transform.localScale.z);
        TimeCountter.gameObject.SetActive(true);
        totleTime = _UIEnergyCountClickArgs.Time;
        BarCountting = _UIEnergyCountClickArgs.Time;
        BonusImageGroup.SetActive(true);
        BonusImageGroup.animation.Play("LetterHide");
        MissionGroup.SetActive(false);
        BonusBarGroup.SetActive(true);
        // This wait restores the layout after the full duration, separately from Update's
        // countdown.
        yield return new WaitForSeconds(_UIEnergyCountClickArgs.Time);
        BonusImageGroup.SetActive(true);
        BonusImageGroup.animation.Play("LetterShow");
        TimeCountter.gameObject.SetActive(false);
        MissionGroup.SetActive(false);
        BonusBarGroup.SetActive(false);
    }

    // 清除所有警告标识
    public void ClearAllFlag()
    {
        // Destroys every spawned flag and empties the list so stale IDs cannot match later events.
        CommonTools.ApplyAllItem(WarmingFlags, item =>
        {
            GameObject.Destroy(item.TheFlag);
        });
        WarmingFlags.Clear();
    }

    // 事件警告
    void ShowWarmingEvent(NotifyArgs e)
    {
        EventWarningArgs argv = e as EventWarningArgs;
        var warm = new WarmingFlag();
        warm.TheFlag = UnityEngine.Object.Instantiate(WarmingTag) as GameObject;
        warm.TheFlag.transform.parent = transform;
        // x is the event position scaled by 6.667, so PosX 30 gives about 200; y starts at the 2D
        // camera's 90% viewport height, then after reparenting the world y and z are set to 0.
        warm.TheFlag.transform.localPosition = new Vector3(argv.PosX * 6.667f, RootPanelManager.Instance.My2DCM.ViewportToWorldPoint(new Vector3(0, 0.9f, 0)).y, 0);
        warm.TheFlag.transform.parent = WarmingGroup.transform;
        warm.TheFlag.transform.position = new Vector3(warm.TheFlag.transform.position.x , 0,0);
        warm.TheFlag.transform.localScale = new Vector3(WarmingTag.transform.localScale.x, WarmingTag.transform.localScale.y, WarmingTag.transform.localScale.z);
            // PosX is the lookup key; with two flags at the same position, Change and Hide act on
            // the first one found.
            warm.ID = argv.PosX;

        warm.TheFlag.SetActive(true);
        WarmingFlags.Add(warm);
    }

    // 变更事件警告
    void ChangeWarmingEvent(NotifyArgs e)
    {
            EventWarningArgs _ChangeWarmingEvent = e as EventWarningArgs;
            WarmingFlag warm = WarmingFlags.Find(item => { return item.ID == _ChangeWarmingEvent.PosX; });
        if (warm != null) {
            // Swaps the flag's child sprite and plays a faster flicker, keeping the flag in the
            // list.
            warm.TheFlag.transform.FindChild("Flag").GetComponent<UISprite>().spriteName = "icon_zaj";
                        warm.TheFlag.animation.Play("FlickerFast");
        }
    }

    // 隐藏事件警告
    void HideWarmingEvent(NotifyArgs e)
    {
        EventWarningArgs _HideWarmingEvent = e as EventWarningArgs;
        WarmingFlag warm = WarmingFlags.Find(item => {return item.ID == _HideWarmingEvent.PosX;});
        if (warm != null)
        {
            GameObject.Destroy(warm.TheFlag);
            WarmingFlags.Remove(warm);
        }
    }

    /// <summary>
    /// 第一次跳跃状态
    /// </summary>
    /// <param name="e"></param>
    void FirstJumpEvent(NotifyArgs e)
    {
        if (ObjectManager.MyTaskModel.TaskChoice != null)
        {
            // The tip was only shown when a mission exists, so it is only hidden then.
            MissionTipsGroup.animation.Play("MissionTipHide");
        }
    }

    void ShowWarmingItemsEvent(NotifyArgs e)
    {
        WarmingGroup.SetActive(true);
    }

    void HideWarmingItemsEvent(NotifyArgs e)
    {
        WarmingGroup.SetActive(false);
    }

    /// <summary>
    /// Called once from Awake; PosLevelChangeHandle is bound to two model properties.
    /// </summary>
    protected void RegisterEventHandler()
    {
        BindModel(ObjectManager.MyLucasModel, "Score", ScoreChangeHandle);
        BindModel(ObjectManager.MyLucasModel, "Coin", CoinChangeHandle);
        BindModel(ObjectManager.MyLucasModel, "Experience", ExperienceChangeHandle);
        BindModel(ObjectManager.MyLucasModel, "PosLevelChange", PosLevelChangeHandle);
        BindModel(ObjectManager.MyLucasModel, "BonusWord", BonusWordChangeHandle);
        BindModel(ObjectManager.MyLucasModel, "PosLevel", PosLevelChangeHandle);
        BindModel(ObjectManager.MyTaskModel, "TaskOK", TaskCompleteHandler);
        AddEventHandler(NotifyEventTypes.EventFeverIn.ToString(), EnterFeverHandler);
        AddEventHandler(NotifyEventTypes.EventShowWarning.ToString(), ShowWarmingEvent);
        AddEventHandler(NotifyEventTypes.EventHideWarning.ToString(), HideWarmingEvent);
        AddEventHandler(NotifyEventTypes.EventChangeWarning.ToString(), ChangeWarmingEvent);
        AddEventHandler(NotifyEventTypes.FirstJumpInGame.ToString(), FirstJumpEvent);
        AddEventHandler(NotifyEventTypes.EventWarningUnavailable.ToString(), HideWarmingItemsEvent);
        AddEventHandler(NotifyEventTypes.EventWarningAvailable.ToString(), ShowWarmingItemsEvent);
    }
    #endregion
}
