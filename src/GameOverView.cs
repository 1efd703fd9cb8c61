/*
 * Parent of the three after-game screens; its static flags hasRankChange and hasLevelUp record
 * which follow-up screens are pending, and the screens read and clear them when leaving. Sharing
 * here captures the screen and, 0.1 seconds later, opens the tally share notice.
 */
using System.Collections;
using UnityEngine;

public class GameOverView : View {
    public GameOverCounttingView GameOverCounttingView;
    public GameOverLevelUpView GameOverLevelUpView;
    public GameOverRankChangeView GameOverRankChangeView;
    public static bool hasRankChange;
    public static bool hasLevelUp;
    bool hasRigist = false;



    void OnEnable()
    {
        
        if (!hasRigist)
        {
            RegisterEventHandler();
            hasRigist = true;
        }
        if (Service.HasLoadNetData)
        {
        }
    }

    void OnShareButton()
    {
        Application.CaptureScreenshot("Screenshot.png");
        StartCoroutine(ShowShare());
    }
    IEnumerator ShowShare()
    {
        yield return new WaitForSeconds(0.1f);
        SceneManager.UINotice(UINoticeStatus.Share, CommonTools.GetShareContext(ShareType.Countting),
            string.Empty);
    }


    protected override void RegisterEventHandler()
    {

    }
}
