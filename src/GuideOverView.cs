/*
 * Ends the tutorial: shows the loading notice, clears PlayerSetting.IsGuide, then requests the
 * guide-end action through ServiceManager with seven empty arguments.
 */
using System.Threading;
using UnityEngine;

public class GuideOverView : MonoBehaviour
{
    void MyReturnButton()
    {
        SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
        PlayerSetting.IsGuide = false;
        ServiceManager.Instance.Request(new ParameterizedThreadStart(ServiceManager.Instance._GamePlayService.NewGuideEndAction),
               string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
    }
}
