/*
 * Runs the end-of-game tally screen. SetData parses the settlement numbers, fills the fixed
 * labels, zeroes the on-screen counters and starts PlayAnimation. Update then raises each counter
 * toward its target every frame while PlayAnimation reveals badges and groups on a timer. The
 * static flags on GameOverView decide, on return, whether the rank-change or level-up screen comes
 * next, and each flag is cleared as its screen opens. A separate four-second timer in Update keeps
 * replaying TheFlyStart at a random height.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Linq;

public class GameOverCounttingView : View
{
    private bool hasRegist = false;
    public UILabel CoinLable;
    public UILabel ExpLable;
    public UILabel LevelLable;
    public UILabel RankLable;
    public UILabel FinalScoreLable;
    public UILabel UpgradePercentLable;
    public UILabel ScorePercentLabel;
    public UILabel ExpPercentLabel;
    public GameObject CoinCriticalTag;
    public GameObject ExpCriticalTag;
    public GameObject NewScoreRecordSprite;
    public GameObject CoinDoubleAnimation;
    public GameObject RewardGroup;
    public GameObject ButtonGroup;
    public Transform TheFlyStart;
    public GameObject OKButton;
    public GameObject ShareButton;
    public GameObject BeatGroup;
    public UILabel BeatPercentLable;
    /// <summary>
    /// Seconds until TheFlyStart is replayed; Update counts it down and resets it to 4, and
    /// OnEnable resets it as well.
    /// </summary>
    private float StartDeltaTime = 4f;
    /// <summary>
    /// Each value pair holds a target set by SetData and a Screen copy that Update raises toward it
    /// for display.
    /// </summary>
    private float Score;
    private float ScreenScore;
    private float Coin;
    private float ScreenCoin;
    private float Exp;
    private float ScreenExp;
    private float Level;
    private float ScreenLevel;

    private NotifyArgs eData;

    protected void Awake()
    {
        OKButton.transform.localPosition = new Vector3(0, -404f, 0);
        ShareButton.SetActive(false);
    }

    void Update()
    {
        if (StartDeltaTime > 0)
        {
            StartDeltaTime -= Time.deltaTime;
        }
        else
        {
            // Random.Range with int arguments excludes the maximum, so y lies in -500 to 499;
            // disabling then enabling the object makes Unity send OnDisable and OnEnable again to
            // its components.
            TheFlyStart.localPosition = new Vector3(0, UnityEngine.Random.Range(-500, 500), 2);
            TheFlyStart.gameObject.SetActive(false);
            TheFlyStart.gameObject.SetActive(true);
            StartDeltaTime = 4f;
        }
        // Labels are written before the counters move, so the text shows last frame's value; the
        // int cast drops the fraction and N0 adds group separators.
        FinalScoreLable.text = ((int) ScreenScore).ToString("N0");
        ExpLable.text = "+" + ((int) ScreenExp).ToString();
        CoinLable.text = "+" + ((int) ScreenCoin).ToString();
        LevelLable.text = ((int) ScreenLevel).ToString();
        if (ScreenLevel < Level)
        {
            // The step is target/2 per second, so any counter reaches its target in about two
            // seconds: Level 12 at 60 fps adds 0.2 per frame, and the else branch snaps it to the
            // exact target once it is reached or passed.
            ScreenLevel += Time.deltaTime * Level / 2f;
        }
        else
        {
            ScreenLevel = Level;
        }
        if (ScreenScore < Score)
        {
            ScreenScore += Time.deltaTime * Score / 2f;
            // The tick sound is requested every frame while the score is still below its target.
            AudioManager.Instance.Play(UIAudioTypes.CounttingTing);
        }
        else
        {
            ScreenScore = Score;
        }
        if (ScreenCoin < Coin)
        {
            ScreenCoin += Time.deltaTime * Coin / 2f;
        }
        else
        {
            ScreenCoin = Coin;
        }
        if (ScreenExp < Exp)
        {
            ScreenExp += Time.deltaTime * Exp / 2f;
        }
        else
        {
            ScreenExp = Exp;
        }
    }

    private void OnEnable()
    {
        // hasRegist is already true by the check below, so when net data is loaded the labels are
        // cleared on every enable.
        if (!hasRegist)
        {
            hasRegist = true;
        }
        if (Service.HasLoadNetData)
        {
            if (!hasRegist)
            {
                hasRegist = true;
            }
            else
            {
                ExpLable.text = string.Empty;
                CoinLable.text = string.Empty;
                FinalScoreLable.text = string.Empty;
            }
            TheFlyStart.gameObject.SetActive(false);
            TheFlyStart.gameObject.SetActive(true);
            StartDeltaTime = 4f;
        }
    }


    /// <summary>
    /// Share of friends ranked below the player, in percent: 10 friends and rank 3 give (10 - 3) /
    /// 10 * 100 = 70; Convert.ToSingle makes the division a float one.
    /// </summary>
    private float BeastPercent
    {
        get
        {
            return
                (Convert.ToSingle(ObjectManager.MyFrdModel.FrdList.Count) - ObjectManager.MyFrdModel.GetRank())/
                ObjectManager.MyFrdModel.FrdList.Count*100;
        }
    }

    private string BeastPercentStr
    {
        get
        {
            string str = string.Empty;
            // Values whose default string is longer than two characters are truncated to an
            // integer: 70 stays 70%, 66.66667 becomes 66%, and 100 becomes 100%.
            if (BeastPercent.ToString().Length > 2)
            {
                str = ((int)BeastPercent).ToString() + "%";
            }
            else
            {
                str = BeastPercent.ToString() + "%";
            }
            return str;
        }
    }


    public void SetData(NotifyArgs e)
    {
        eData = e;
        // Everything PlayAnimation reveals is hidden first, so a repeat call starts the sequence
        // from a clean state.
        RewardGroup.SetActive(false);
        ButtonGroup.SetActive(false);
        CoinDoubleAnimation.SetActive(false);
        NewScoreRecordSprite.SetActive(false);
        CoinCriticalTag.SetActive(false);
        ExpCriticalTag.SetActive(false);
        var theArgs = e as SettleOverEventArgs;
        // int.Parse throws on text that is not an integer, and the parsed value is widened to
        // float.
        Score = int.Parse(theArgs.Score);
        Coin = int.Parse(theArgs.Coin);
        Exp = int.Parse(theArgs.Exp);
        CommonTools.StaticScore = Score;
        Level = ObjectManager.MyLucasModel.PosLevel;
        RankLable.text = "第" + ObjectManager.MyFrdModel.GetRank().ToString() + "名";
        BeatPercentLable.text = BeastPercentStr;
        if (theArgs.IsCoinDouble != 0)
        {
            UpgradePercentLable.text = "+100%";
        }
        else
        {
            UpgradePercentLable.text = string.Empty;
        }
        if (theArgs.IsExpDouble != 0)
        {
            ExpPercentLabel.text = "+100%";
        }
        else
        {
            ExpPercentLabel.text = string.Empty;
        }
        if (theArgs.NewRecordScore)
        {
            // Both branches put the OK button at the same spot and hide sharing; a new record only
            // pre-positions the share button to the right.
            OKButton.transform.localPosition = new Vector3(0, -404f, 0);
            ShareButton.SetActive(false);
            ShareButton.transform.localPosition = new Vector3(172, -404f, 0);
        }
        else
        {
            OKButton.transform.localPosition = new Vector3(0, -404f, 0);
            ShareButton.SetActive(false);
        }
        var usingAvatars = from q in ObjectManager.MyPkgModel.AvatarList
                      where q.IsUsing == true
                      select q;
        if (GameOverView.hasLevelUp)
        {
            // The bonus is half a percent per level plus the first equipped avatar's ScoreAdd
            // scaled to percent; after a level-up the previous level is used, so level 5 with
            // ScoreAdd 0.1 shows 4 * 0.5 + 10 = 12%.
            ScorePercentLabel.text = "分數加成\n" +
                                     ((((ObjectManager.MyPkgModel.Level - 1))*0.5f) + usingAvatars.FirstOrDefault().ScoreAdd*100) +
                                     "%";
        }
        else
        {
            ScorePercentLabel.text = "分數加成\n" +
                                     ((ObjectManager.MyPkgModel.Level*0.5f) + usingAvatars.FirstOrDefault().ScoreAdd*100) + "%";
        }
        // Zeroing the screen counters makes Update count up from zero toward the new targets.
        ScreenScore = 0;
        ScreenCoin = 0;
        ScreenExp = 0;
        ScreenLevel = 0;
        ExpLable.text = "0";
        CoinLable.text = "0";
        FinalScoreLable.text = "0";
        if (ObjectManager.MyTaskModel.TaskChoice != null)
        {
            ObjectManager.MyTaskModel.RqtDelTask(ObjectManager.MyTaskModel.TaskChoice.ID.ToString());
        }
        if (GameOverView.hasRankChange)
        {
            BeatGroup.SetActive(true);
        }
        else
        {
            BeatGroup.SetActive(false);
        }
        if (eData != null)
        {
            StartCoroutine(PlayAnimation(eData));
        }
    }

    private IEnumerator PlayAnimation(NotifyArgs e)
    {
        var theArgs = e as SettleOverEventArgs;
        // The first reveal waits two seconds, about as long as Update's count-up; later steps
        // follow at 2.3, 2.6, 2.9, 3.2 and 3.6 seconds.
        yield return new WaitForSeconds(2f);
        if (theArgs.NewRecordScore)
        {
            NewScoreRecordSprite.SetActive(true);
        }
        yield return new WaitForSeconds(0.3f);
        RewardGroup.SetActive(true);

        yield return new WaitForSeconds(0.3f);
        if (theArgs.IsCoinDouble != 0)
        {
            CoinCriticalTag.SetActive(true);
        }

        yield return new WaitForSeconds(0.3f);
        if (theArgs.IsExpDouble != 0)
        {
            ExpCriticalTag.SetActive(true);
        }

        yield return new WaitForSeconds(0.3f);
        ButtonGroup.SetActive(true);

        yield return new WaitForSeconds(0.4f);
        if (theArgs.IsCoinDouble != 0)
        {
            CoinDoubleAnimation.SetActive(true);
        }

        yield return new WaitForSeconds(0.2f);
    }
    private void RecieveCloseButton()
    {
        RecieveReturnButton();
    }

    void OnShareButton()
    {
        Vector3 currentPositon = ButtonGroup.transform.localPosition;
        // The button group is moved far along z so it is out of the screenshot taken for sharing;
        // ShowShare restores the saved position.
        ButtonGroup.transform.localPosition = new Vector3(0, 0, 10000);
        Application.CaptureScreenshot("Screenshot.png");
        StartCoroutine(ShowShare(currentPositon));
    }

    IEnumerator ShowShare(Vector3 buttonPosition)
    {
        yield return new WaitForSeconds(0.1f);
        // The screenshot is taken at the end of the click's frame, so the buttons come back only now.
        ButtonGroup.transform.localPosition = buttonPosition;
        SceneManager.UINotice(UINoticeStatus.Share, CommonTools.GetShareContext(ShareType.Countting),
            string.Empty);
    }

    private void RecieveReturnButton()
    {
        // Pending screens are shown in a fixed order, rank change before level-up, and each flag
        // is cleared as its screen is opened, so later returns move on to the next one.
        if (GameOverView.hasRankChange)
        {
            SceneManager.UIChangeTo(UIStatus.GameOver, UIMainSubStatus.Rank, UIGameOverSubStatus.RankChange);
            GameOverView.hasRankChange = false;
        }
        else if (GameOverView.hasLevelUp)
        {
            SceneManager.UIChangeTo(UIStatus.GameOver, UIMainSubStatus.DiamondShop, UIGameOverSubStatus.LevelUp);
            GameOverView.hasLevelUp = false;
        }
        else
        {
            SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Rank, UIGameOverSubStatus.Countting);
        }
    }
}
