/*
 * The UI state machine. It records the main state (UIStatus), the main hub's sub-page
 * (UIMainSubStatus), the game-over page and the shop page, and shows the matching views of the live
 * scene: SubView's pages under MainView, GameOverView's pages, or GamingView, hiding the others.
 * It opens and closes the popups that NoticeView holds, shows toasts, and keeps the page history.
 * The views are found in the scene and cached; a destroyed one (after a scene load) is found again,
 * and a newly found scene is brought to the recorded state (its popups closed).
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 界面状态切换
/// </summary>
public static class SceneManager
{
    /// <summary>
    /// Cached scene views; once one is null or destroyed, FindViews searches the scene again.
    /// </summary>
    private static SubView m_subView;
    private static GameOverView m_gameOverView;
    private static GamingView m_gamingView;
    private static NoticeView m_noticeView;
    /// <summary>
    /// Which GameOverView page ShowPages shows; only UIChangeTo sets it.
    /// </summary>
    private static UIGameOverSubStatus m_gameOverSubState;

    /// <summary>
    /// 准备页选中的两个道具ID
    /// </summary>
    public static int[] SelectedItem = new int[2];

    /// <summary>
    /// Starts on the main hub's Rank page with an empty history.
    /// </summary>
    static SceneManager()
    {
        MainState = UIStatus.MainView;
        SubState = UIMainSubStatus.Rank;
        FromPageStack = new Stack<FromPage>();
    }

    #region 状态
    public static UIStatus MainState { get; private set; }
    public static UIMainSubStatus SubState { get; set; }
    public static ShopStatus MyShopStatus { get; private set; }
    public static UINoticeStatus NoticeState { get; private set; }
    public static bool HasShowNoticeInfo { get; set; }
    public static FromPage CurrentPage { get; set; }
    /// <summary>
    /// History of pages left, popped by Back.
    /// </summary>
    public static Stack<FromPage> FromPageStack { get; private set; }

    /// <summary>
    /// 当前是否在准备页
    /// </summary>
    public static bool isReady
    {
        get { return MainState == UIStatus.MainView && SubState == UIMainSubStatus.Ready; }
    }
    #endregion

    #region 页面切换
    public static void UIChangeTo(UIStatus state, UIMainSubStatus subState, UIGameOverSubStatus gameOverSubState)
    {
        // Rank is the root page, so going there empties the history.
        if (state == UIStatus.MainView && subState == UIMainSubStatus.Rank)
        {
            FromPageStack.Clear();
        }
        else if (CurrentPage != null && (CurrentPage.UIState != state || CurrentPage.SubUIState != subState))
        {
            FromPageStack.Push(CurrentPage);
        }
        CurrentPage = new FromPage() { UIState = state, SubUIState = subState };
        // Leaving the shop resets its part to SelectShop, so the shop opens there next time unless
        // UIChangeToShop sets another.
        if (subState != UIMainSubStatus.Shop)
        {
            MyShopStatus = ShopStatus.SelectShop;
        }
        MainState = state;
        SubState = subState;
        m_gameOverSubState = gameOverSubState;
        // FindViews may already call ShowPages for a newly found scene; this call applies the
        // state just recorded.
        FindViews();
        ShowPages();
        if (state == UIStatus.MainView)
        {
            if (subState == UIMainSubStatus.Rank || subState == UIMainSubStatus.Ready)
            {
                // Text "0" means Rank and "1" means Ready.
                NotifyManager.RaiseEvent(NotifyEventTypes.UIRankReadySwitch.ToString(),
                    new UITipsPopArgs() { Text = subState == UIMainSubStatus.Rank ? "0" : "1" });
            }
            NotifyManager.RaiseEvent(NotifyEventTypes.UIMainChange.ToString(), null);
        }
    }

    public static void UIChangeToShop(ShopStatus shopStatus, ShopPetStatus petStatus, bool isToReady = false)
    {
        MyShopStatus = shopStatus;
        FindViews();
        if (m_subView != null)
        {
            // hidden first so that the shop page shows the part MyShopStatus names on enable
            Show(m_subView.ShopView, false);
            // HelpView gets the flag telling whether to return to the Ready page.
            if (m_subView.HelpView != null)
            {
                m_subView.HelpView.SetIsToReady(isToReady);
            }
        }
        UIChangeTo(UIStatus.MainView, UIMainSubStatus.Shop, UIGameOverSubStatus.Countting);
        // Looked up on each call; with no AvatarmodelView in the scene this step is skipped.
        AvatarmodelView avatarView = Object.FindObjectOfType<AvatarmodelView>();
        if (avatarView != null)
        {
            avatarView.SetIsToReady(isToReady);
        }
    }

    /// <summary>
    /// 返回上一页
    /// </summary>
    public static void Back()
    {
        // With an empty history Back falls to Rank, which also clears the history.
        FromPage page = FromPageStack.Count > 0 ? FromPageStack.Pop()
            : new FromPage() { UIState = UIStatus.MainView, SubUIState = UIMainSubStatus.Rank };
        // Cleared so UIChangeTo does not push the page being left; otherwise, after Shop then Back
        // to Ready, a second Back would return to Shop.
        CurrentPage = null;
        UIChangeTo(page.UIState, page.SubUIState, UIGameOverSubStatus.Countting);
    }

    /// <summary>
    /// Brings a newly loaded scene to the recorded state (RootPanelManager calls it on start).
    /// </summary>
    internal static void ShowCurrent()
    {
        FindViews();
        ShowPages();
    }
    #endregion

    #region 弹出界面
    public static void UINotice(UINoticeStatus status)
    {
        UINotice(status, null, null, string.Empty, string.Empty);
    }

    public static void UINotice(UINoticeStatus status, string text, string title)
    {
        UINotice(status, null, null, text, title);
    }

    public static void UINotice(UINoticeStatus status, OKButton ok, CancelButton cancel, string text, string title)
    {
        // Recorded for every status, even a toast or one with no popup.
        NoticeState = status;
        if (status == UINoticeStatus.ShowToast)
        {
            ShowToast(string.Empty, text);
            return;
        }
        FindViews();
        Component popup = m_noticeView == null ? null : PopupOf(m_noticeView, status);
        // No NoticeView or no popup for the status: nothing is shown, though NoticeState was
        // already set.
        if (popup == null)
        {
            return;
        }
        // Open unless the status is Close, WarmingClose or named with a leading "Close". E.g.
        // Loading opens LoadingView, CloseLoading hides it.
        bool open = status != UINoticeStatus.Close && status != UINoticeStatus.WarmingClose && !status.ToString().StartsWith("Close");
        if (open)
        {
            SetPopupData(popup, status, ok, cancel, text, title);
            // The NoticeView holder must be active for its popup to show.
            Show(m_noticeView, true);
        }
        else if (status == UINoticeStatus.Close)
        {
            // the pet notices' close button
            Show(m_noticeView.GetAPetNoticeView, false);
            Show(m_noticeView.PetLevelUpNoticeView, false);
        }
        // Close maps to TwoButtonConfirmView in PopupOf, so it hides that popup too.
        Show(popup, open);
    }

    /// <summary>
    /// A pet got (ActionGetAPet) or levelled up (ActionPetLevelUp with its PetData): shows that
    /// pet's notice. It is shown without taking NoticeState, which AppSetting turns from GetAPet
    /// into the shop on the next frame.
    /// </summary>
    private static void ShowPetNotice(NotifyArgs e)
    {
        GetAPetEventArgs got = e as GetAPetEventArgs;
        PetLevelUpEventArgs levelUp = e as PetLevelUpEventArgs;
        FindViews();
        // Args of any other type are ignored.
        if (m_noticeView == null || (got == null && levelUp == null))
        {
            return;
        }
        Show(m_noticeView, true);
        if (got != null)
        {
            Show(m_noticeView.GetAPetNoticeView, true);
            m_noticeView.GetAPetNoticeView.SetData(got.ThePetData);
        }
        else
        {
            Show(m_noticeView.PetLevelUpNoticeView, true);
            m_noticeView.PetLevelUpNoticeView.SetData(levelUp.ThePetData);
        }
    }

    public static void ShowToast(string iconName, string text)
    {
        FindViews();
        if (m_noticeView == null || m_noticeView.toastView == null)
        {
            // With no toast view in the scene the text only goes to the log.
            Debug.Log("Toast: " + text);
            return;
        }
        Show(m_noticeView, true);
        // Hiding and showing again reruns the toast's enable logic, so a new toast restarts one
        // already showing.
        Show(m_noticeView.toastView, false);
        Show(m_noticeView.toastView, true);
        m_noticeView.toastView.SetContent(iconName, text);
    }

    public static void UITip(string text)
    {
        ShowToast(string.Empty, text);
    }
    #endregion

    /// <summary>
    /// 道具价格（金币）
    /// </summary>
    public static int GetObjectPrice(int itemID)
    {
        // Returns 0 when the package or boost list is missing, or no boost has the ID.
        if (ObjectManager.MyPkgModel == null || ObjectManager.MyPkgModel.BoostList == null)
        {
            return 0;
        }
        BoostData boost = ObjectManager.MyPkgModel.BoostList.Find(item => item.ID == itemID);
        return boost == null ? 0 : boost.Price;
    }

    #region 内部
    private static void FindViews()
    {
        // A null NoticeView means a first call or a new scene. Removing before adding keeps
        // exactly one ShowPetNotice per event however often this runs.
        if (m_noticeView == null)
        {
            // a new start: the pet events open the pet notices
            foreach (NotifyEventTypes petEvent in new[] { NotifyEventTypes.ActionGetAPet, NotifyEventTypes.ActionPetLevelUp })
            {
                NotifyManager.RemoveEventHandler(petEvent.ToString(), ShowPetNotice);
                NotifyManager.AddEventHandler(petEvent.ToString(), ShowPetNotice);
            }
        }
        // The non-short-circuit | makes all three searches run; with || the search would stop at
        // the first view found.
        bool fresh = Find(ref m_subView) | Find(ref m_gameOverView) | Find(ref m_gamingView);
        // Find is evaluated first, so the NoticeView search always runs.
        if (Find(ref m_noticeView) || fresh)
        {
            foreach (UINoticeStatus status in System.Enum.GetValues(typeof(UINoticeStatus)))
            {
                // Every popup of a newly found scene starts hidden; PopupOf gives null for
                // statuses without one, which Show ignores.
                Show(PopupOf(m_noticeView, status), false);
            }
        }
        if (fresh)
        {
            // A newly found scene is brought to the recorded pages.
            ShowPages();
        }
    }

    /// <summary>
    /// Finds T in the scene when the cached one is gone; true when a new one was found.
    /// </summary>
    private static bool Find<T>(ref T cached) where T : Object
    {
        // Unity's == counts a destroyed object as null, so a view destroyed by a scene load is
        // replaced.
        if (cached != null)
        {
            return false;
        }
        cached = Object.FindObjectOfType<T>();
        return cached != null;
    }

    private static void ShowPages()
    {
        if (m_subView != null)
        {
            SubView s = m_subView;
            UIMainSubStatus page = SubState;
            // Rank and Ready share one screen, so both views and the touch view are shown
            // together.
            bool rankOrReady = page == UIMainSubStatus.Rank || page == UIMainSubStatus.Ready;
            Show(s.MissionView, page == UIMainSubStatus.Mission);
            Show(s.RankView, rankOrReady);
            Show(s.ReadyView, rankOrReady);
            Show(s.rankAndReadyTouchView, rankOrReady);
            Show(s.SettingView, page == UIMainSubStatus.Setting);
            Show(s.ShopView, page == UIMainSubStatus.Shop);
            Show(s.MessageView, page == UIMainSubStatus.Message);
            Show(s.BuyEnegyView, page == UIMainSubStatus.EnergyShop);
            Show(s.BuyCoinView, page == UIMainSubStatus.CoinShop);
            Show(s.buyCreamView, page == UIMainSubStatus.CreamShop);
            Show(s.DiamondShopView, page == UIMainSubStatus.DiamondShop);
            Show(s.PersonalInfoView, page == UIMainSubStatus.PersonalInfo);
            Show(s.GetEnergyFromFrdView, page == UIMainSubStatus.GetEnergyFromFrd);
            Show(s.HelpView, page == UIMainSubStatus.Help);
            Show(s.PropagandaView, page == UIMainSubStatus.Propaganda);
            Show(s.DaylyFeverView, page == UIMainSubStatus.DaylyFever);
            if (s.DaylyFeverView != null && page == UIMainSubStatus.DaylyFever)
            {
                s.DaylyFeverView.SetData(PlayerSetting.LoginTimes);
            }
            Show(s.NearByView, page == UIMainSubStatus.NearBy);
            if (s.InvitationView != null && page == UIMainSubStatus.Friends)
            {
                // InvitationView is told its sub-page before it is shown.
                s.InvitationView.SubStatus = page;
            }
            Show(s.InvitationView, page == UIMainSubStatus.Friends);
            // MainView stays active inside SubView; SubView itself shows only in the MainView
            // state.
            Show(s.MainView, true);
            Show(s, MainState == UIStatus.MainView);
        }
        if (m_gameOverView != null)
        {
            GameOverView g = m_gameOverView;
            Show(g.GameOverCounttingView, m_gameOverSubState == UIGameOverSubStatus.Countting);
            Show(g.GameOverRankChangeView, m_gameOverSubState == UIGameOverSubStatus.RankChange);
            Show(g.GameOverLevelUpView, m_gameOverSubState == UIGameOverSubStatus.LevelUp);
            Show(g, MainState == UIStatus.GameOver);
        }
        Show(m_gamingView, MainState == UIStatus.Gaming);
    }

    private static void Show(Component view, bool visible)
    {
        // SetActive is called only on a real change, so enable and disable callbacks are not fired
        // again needlessly.
        if (view != null && view.gameObject.activeSelf != visible)
        {
            view.gameObject.SetActive(visible);
        }
    }

    /// <summary>
    /// NoticeView's popup for a status and for its Close status.
    /// </summary>
    private static Component PopupOf(NoticeView n, UINoticeStatus status)
    {
        // Opening and closing statuses return the same popup, which lets UINotice hide it by its
        // Close status.
        switch (status)
        {
            case UINoticeStatus.GamePause: return n.GamePause;
            case UINoticeStatus.OneButtonNotice:
            case UINoticeStatus.CloseOneButton: return n.OneButtonNoticeView;
            case UINoticeStatus.Loading:
            case UINoticeStatus.CloseLoading: return n.LoadingView;
            case UINoticeStatus.QuitConfirm:
            case UINoticeStatus.CloseQuiteConfirm: return n.QuitConfirmView;
            case UINoticeStatus.TwoButtonConfirm:
            case UINoticeStatus.CloseTwoButton:
            case UINoticeStatus.Close: return n.TwoButtonConfirmView;
            case UINoticeStatus.Warming:
            case UINoticeStatus.WarmingClose: return n.WarmingView;
            case UINoticeStatus.LoadingWithPet:
            case UINoticeStatus.CloseLoadingWithPet: return n.LoadingWithPetView;
            case UINoticeStatus.ShareTips: return n.ShareTipsView;
            case UINoticeStatus.GetGeographyPos: return n.GetGeographPos;
            case UINoticeStatus.Share:
            case UINoticeStatus.CloseShare: return n.ShareView;
            case UINoticeStatus.ChallengeTask:
            case UINoticeStatus.CloseChallengeTask: return n.ChallengeTaskView;
            case UINoticeStatus.Rescue:
            case UINoticeStatus.CloseRescue: return n.RescueNoticView;
            case UINoticeStatus.GameDiamondShop:
            case UINoticeStatus.CloseGameDiamondShop: return n.diamondShopView;
            case UINoticeStatus.ShowToast: return n.toastView;
            case UINoticeStatus.ShowNoticeInfo:
            case UINoticeStatus.CloseNoticeInfo: return n.noticeInfoView;
            case UINoticeStatus.GetAPet: return n.GetAPetNoticeView;
            case UINoticeStatus.PetLevelUp: return n.PetLevelUpNoticeView;
            default: return null;
        }
    }

    /// <summary>
    /// Hands the text, title and buttons to the popup in the form it reads them.
    /// </summary>
    private static void SetPopupData(Component popup, UINoticeStatus status, OKButton ok, CancelButton cancel, string text, string title)
    {
        // Statuses not listed pass no data; their popup shows whatever it held before.
        switch (status)
        {
            case UINoticeStatus.OneButtonNotice:
                ((OneButtonNoticeView)popup).NoticeLable.text = text;
                break;
            case UINoticeStatus.Loading:
                // An empty text keeps the loading text shown before.
                if (!string.IsNullOrEmpty(text))
                {
                    ((LoadingView)popup).WarmingText.text = text;
                }
                break;
            case UINoticeStatus.TwoButtonConfirm:
                TwoButtonConfirmView confirm = (TwoButtonConfirmView)popup;
                confirm._UINoticePopOutArgs = new UINoticePopOutArgs()
                {
                    NoticeState = status,
                    NoticeText = text,
                    NoticeTitleText = title,
                    MyOKButton = ok,
                    MyCancelButton = cancel
                };
                confirm.SetData();
                break;
            case UINoticeStatus.Warming:
                WarningView warning = (WarningView)popup;
                warning.Title.text = title;
                warning.Contents.text = text;
                // 2f is written into WarningView's WarmingTime each time the warning opens.
                warning.WarmingTime = 2f;
                break;
            case UINoticeStatus.Share:
                ((ShareView)popup).SetData(text);
                break;
            case UINoticeStatus.Rescue:
                Rescue rescue = (Rescue)popup;
                rescue.Lable.text = text;
                // A null button keeps the one the popup already had.
                rescue.ok = ok ?? rescue.ok;
                rescue.cancel = cancel ?? rescue.cancel;
                break;
            case UINoticeStatus.GameDiamondShop:
                GameDiamondShopView shop = (GameDiamondShopView)popup;
                shop.cancel = cancel ?? shop.cancel;
                break;
            case UINoticeStatus.ShowNoticeInfo:
                ((NoticeInfoView)popup).setText(text);
                break;
        }
    }
    #endregion
}
