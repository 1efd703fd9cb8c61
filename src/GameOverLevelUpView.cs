/*
 * Holds the other after-game screens. Two small fitters place a title at a fixed height of the UI
 * camera's viewport on Start. GameOverRankChangeView shows the player and the friend just passed,
 * or a first-place view with a reward; it loads both avatars and fills them in as the
 * picture-loaded event arrives. GameOverLevelUpView shows the old level, then the new one during a
 * timed reveal. Each screen's buttons move the player on through SceneManager and clear the
 * GameOverView flags they have handled.
 */
using UnityEngine;
using System.Collections;

public class LevelUpScreenFit : MonoBehaviour
{
    public Camera UICamera;
    public GameObject UpgradeTitle; 


    void Start()
    {
       // Viewport x 0.5, y 0.85 is horizontally centred, 85 percent up the screen; only x and y
       // are taken, so the title keeps its own depth.
       var titlePos = UICamera.ViewportToWorldPoint(new Vector3(0.5f, 0.85f, 0));
       UpgradeTitle.transform.position = new Vector3(titlePos.x, titlePos.y, UpgradeTitle.transform.position.z);
    }
}

public class GameOverRankChangeView : View
{
    public UISprite UpNetPicture;
    public UITexture UpNetTextrue;
    public UISprite DownNetPicture;
    public UITexture DownNetTextrue;
    public UIButton CloseButton;
    public UILabel UpNameLable;
    public UILabel UpScoreLable;
    public UILabel UpRankLable;
    public UILabel DownNameLable;
    public UILabel DownScoreLable;
    public UILabel DownRankLable;
    public GameObject UpNormal;
    public GameObject ToBeNumber1;
    public GameObject ButtonGroup;
    public GameObject RewardGroup;

    private RankChangeArgs m_RankChangeArgs;

    private bool hasRegist = false;

    /// <summary>
    /// Set only by SetData on a normal rank change; the picture handler and OnEnable do nothing
    /// with pictures while either is null.
    /// </summary>
    private FriendData MeData;
    private FriendData TheFriend;

    public void LoadPicture()
    {
        AssetLoadingManager.Instance.AddPicLoading(MeData.SNSID, MeData.PictureURL);
        AssetLoadingManager.Instance.AddPicLoading(TheFriend.SNSID, TheFriend.PictureURL);
    }

    void PicLoadOKHandle(NotifyArgs e)
    {
        PicLoadOKArgs PLoadOKArgs = e as PicLoadOKArgs;
        if (MeData != null && TheFriend != null)
        {
            // The loaded picture's name is matched against both SNS IDs; if both IDs are equal,
            // only the upper texture is filled.
            if (PLoadOKArgs.Name == MeData.SNSID)
            {
                UpNetTextrue.mainTexture = AssetLoadingManager.Instance.NetTextrueCollection[MeData.SNSID];
            }
            else if (PLoadOKArgs.Name == TheFriend.SNSID)
            {
                DownNetTextrue.mainTexture = AssetLoadingManager.Instance.NetTextrueCollection[TheFriend.SNSID];
            }
        }
    }

    private void OnEnable()
    {
        if (!hasRegist)
        {
            // The picture-loaded handler is registered once, on the first enable.
            RegisterEventHandler();
            hasRegist = true;
        }
        if (Service.HasLoadNetData)
        {
            if (MeData != null && TheFriend != null)
            {
                LoadPicture();
            }
            StartCoroutine(PlayAnimation());
        }
        // On every enable, the share button under BottomAnchor is hidden and the confirm button is
        // moved to x 0, keeping its y and z.
        var bottomAnchor = UpNormal.transform.FindChild("BottomAnchor").gameObject;
        bottomAnchor.transform.FindChild("ShareButton").gameObject.SetActive(false);
        var confirmButton = bottomAnchor.transform.FindChild("ConfirmButton").gameObject;
        confirmButton.transform.localPosition = new Vector3(0, confirmButton.transform.localPosition.y,
            confirmButton.transform.localPosition.z);

    }

    IEnumerator PlayAnimation()
    {
        // Groups are hidden, then shown at 0.6 and 1.2 seconds after the start.
        RewardGroup.SetActive(false);
        ButtonGroup.SetActive(false);
        yield return new WaitForSeconds(0.6f);
        RewardGroup.SetActive(true);
        yield return new WaitForSeconds(0.6f);
        ButtonGroup.SetActive(true);
    }

    public void SetData(NotifyArgs e)
    {
        m_RankChangeArgs = e as RankChangeArgs;
        // Reaching first place adds 2000 coins and 1 energy on each such call, and shows
        // ToBeNumber1 while hiding the two-row comparison.
        if (m_RankChangeArgs.CurrentRank == 1)
        {
            ObjectManager.MyPkgModel.AddCoin(2000);
            ObjectManager.MyPkgModel.AddEnergy(1);
            ToBeNumber1.SetActive(true);
            AudioManager.Instance.Play(AudioTypes.BreakLine);
            UpNormal.SetActive(false);
        }
        else
        {
            ToBeNumber1.SetActive(false);
            UpNormal.SetActive(true);
            AudioManager.Instance.Play(UIAudioTypes.RankUp);
            if (m_RankChangeArgs != null && m_RankChangeArgs.MyData != null &&
                m_RankChangeArgs.FriendData != null)
            {
                // Names longer than eight characters are cut to their first eight.
                if (m_RankChangeArgs.MyData.Name.Length > 8)
                {
                    UpNameLable.text = m_RankChangeArgs.MyData.Name.Substring(0, 8);
                }
                else
                {
                    UpNameLable.text = m_RankChangeArgs.MyData.Name;
                }
                UpScoreLable.text = m_RankChangeArgs.MyData.Score.ToString("N0");
                UpRankLable.text = m_RankChangeArgs.CurrentRank.ToString();
                if (m_RankChangeArgs.FriendData.Name.Length > 8)
                {
                    DownNameLable.text = m_RankChangeArgs.FriendData.Name.Substring(0, 8);
                }
                else
                {
                    DownNameLable.text = m_RankChangeArgs.FriendData.Name;
                }
                DownScoreLable.text = m_RankChangeArgs.FriendData.Score.ToString("n0");
                // The friend just passed is shown one place below the player's new rank, so new
                // rank 4 puts the friend at 5.
                DownRankLable.text = (m_RankChangeArgs.CurrentRank + 1).ToString();
                TheFriend = m_RankChangeArgs.FriendData;
                MeData = m_RankChangeArgs.MyData;
                LoadPicture();
            }
        }
    }

    //关闭按钮
    void MyCloseButton()
    {
        // Clears both pending-screen flags, so no rank-change or level-up screen follows.
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Rank, UIGameOverSubStatus.Countting);
        GameOverView.hasLevelUp = false;
        GameOverView.hasRankChange = false;
    }

    void OnShareButton()
    {
        Vector3 currentPositon = ButtonGroup.transform.localPosition;
        ButtonGroup.transform.localPosition = new Vector3(0, 0, 10000);
        Application.CaptureScreenshot("Screenshot.png");
        StartCoroutine(ShowShare(currentPositon));
    }

    IEnumerator ShowShare(Vector3 buttonPosition)
    {
        yield return new WaitForSeconds(0.1f);
        // The screenshot is taken at the end of the click's frame, so the buttons come back only now.
        ButtonGroup.transform.localPosition = buttonPosition;
        // The share text depends on which variant SetData activated.
        if (ToBeNumber1.activeSelf)
        {
            SceneManager.UINotice(UINoticeStatus.Share, CommonTools.GetShareContext(ShareType.BeFirst),
                string.Empty);
        }
        else
        {
            SceneManager.UINotice(UINoticeStatus.Share, CommonTools.GetShareContext(ShareType.RankChange),
                string.Empty);
        }
    }

    void MyDontShare()
    {
        // A pending level-up screen comes next if flagged; its flag is cleared as it opens.
        if (GameOverView.hasLevelUp)
        {

            SceneManager.UIChangeTo(UIStatus.GameOver, UIMainSubStatus.Rank, UIGameOverSubStatus.LevelUp);
            GameOverView.hasLevelUp = false;
        }
        else
        {
            SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Rank, UIGameOverSubStatus.Countting);
        }
    }
    protected override void RegisterEventHandler()
    {
        AddEventHandler(NotifyEventTypes.ActionPicLoadOK.ToString(), PicLoadOKHandle);
    }
}

public class LevelChange : View {

    /// <summary>
    /// Returns to the main view's rank tab.
    /// </summary>
    void GameRetrunButton()
    {

        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Rank, UIGameOverSubStatus.Countting);
    }
 }

public class RankviewScreenFit : MonoBehaviour
{
    public Camera UICamera;
    public GameObject Title;

    void Start()
    {
        // Same fitting as LevelUpScreenFit, but at 90 percent of the viewport height.
        var titlePos = UICamera.ViewportToWorldPoint(new Vector3(0.5f, 0.9f, 0));
        Title.transform.position = new Vector3(titlePos.x, titlePos.y, Title.transform.position.z);
    }
}

public class GameOverLevelUpView : MonoBehaviour
{
    public GameObject ExpBar;
    public UILabel LevelLable;
    public UILabel AddPercentLable;
    public UILabel ExpPercentLable;
    public UISprite TheYellowBar;
    public GameObject UpgradeAnimation;
    public GameObject Star;
    public GameObject ReturnButton;
    public GameObject EnergyFullGroup;
    public GameObject ScorePercentGroup;
    public GameObject RewardGroup;
    public GameObject ButtonGroup;

    /// <summary>
    /// Percentage that Update raises toward 100 and then holds there.
    /// </summary>
    private int expPercent;

    void Update()
    {
        if (expPercent < 100)
        {
            // The frame's step is truncated to an int: at 60 fps, 0.0167 * 100 = 1.67 gives 1 per
            // frame; once it reaches or passes 100, the else branch pins it at exactly 100.
            expPercent += (int) (Time.deltaTime * 100f);
        }
        else if (expPercent != 100)
        {
            expPercent = 100;
        }
    }

    private void OnEnable()
    {
        if (Service.HasLoadNetData)
        {
            Star.SetActive(false);
            // The label first shows the level before the level-up; PlayAnimation writes the
            // current level 1.3 seconds later. The bonus is half a percent per level, so level 6
            // shows 3%.
            LevelLable.text = (ObjectManager.MyPkgModel.Level - 1).ToString();
            AddPercentLable.text = "分數加成" + (ObjectManager.MyPkgModel.Level * 0.5f).ToString() + "%";
            // StartCoroutine runs PlayAnimation up to its first yield at once, so the Star hidden
            // above is shown again in the same call, making Unity re-run its enable handlers.
            StartCoroutine(PlayAnimation());
        }
        // As in the rank-change view, sharing is hidden and the confirm button is centred at x 0
        // on every enable.
        ButtonGroup.transform.FindChild("ShareButton").gameObject.SetActive(false);
        var confirmButton = ButtonGroup.transform.FindChild("ConfirmButton").gameObject;
        confirmButton.transform.localPosition = new Vector3(0, confirmButton.transform.localPosition.y,
            confirmButton.transform.localPosition.z);
    }

    IEnumerator PlayAnimation()
    {
        Star.SetActive(true);
        AudioManager.Instance.Play(UIAudioTypes.LevelUp);
        yield return new WaitForSeconds(1f);
        RewardGroup.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        ButtonGroup.SetActive(true);
        LevelLable.text = ObjectManager.MyPkgModel.Level.ToString();
        yield return new WaitForSeconds(0.1f);
    }

    void OnShareButton()
    {
        Vector3 currentPositon = ButtonGroup.transform.localPosition;
        ButtonGroup.transform.localPosition = new Vector3(0, 0, 10000);
        Application.CaptureScreenshot("Screenshot.png");
        StartCoroutine(ShowShare(currentPositon));
    }

    IEnumerator ShowShare(Vector3 buttonPosition)
    {
        yield return new WaitForSeconds(0.1f);
        // The screenshot is taken at the end of the click's frame, so the buttons come back only now.
        ButtonGroup.transform.localPosition = buttonPosition;
        SceneManager.UINotice(UINoticeStatus.Share, CommonTools.GetShareContext(ShareType.LevelUp),
            string.Empty);
    }

    /// <summary>
    /// Both exits go to the main view and clear only the level-up flag.
    /// </summary>
    void MyDontShare()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Rank, UIGameOverSubStatus.Countting);
        GameOverView.hasLevelUp = false;
    }

    void MyCloseButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Rank, UIGameOverSubStatus.Countting);
        GameOverView.hasLevelUp = false;
    }
}
