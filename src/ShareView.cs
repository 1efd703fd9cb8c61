/*
 * Lets the player pick a social platform and then share the shown text. SetData resets the view to
 * the platform picker. A platform button records the choice in m_platform and shows the share
 * group, and ShareButton sends the text through an SNS event for the chosen platform.
 */
using LitJson;

using UnityEngine;

public class ShareView : MonoBehaviour
{
    public UILabel DetailLable;
    public GameObject SelectGroup;
    public GameObject ShareGroup;
    private PlatformType m_platform;
    public void SetData(string context)
    {
        SelectGroup.SetActive(true);
        ShareGroup.SetActive(false);
        DetailLable.text = context;
    }

    private void ShareButton()
    {
        SNSArgs snsArgs = new SNSArgs();
        // Only the two weibo platforms raise the event, with type 1 for Tencent and type 0 for
        // Sina. QQ Zone and iAround send nothing.
        switch (m_platform)
        {
            case PlatformType.TencentWeibo:
                snsArgs.type = 1;
                snsArgs.msg = DetailLable.text;
                NotifyManager.RaiseEvent(SDK.SNS.ToString(), snsArgs);
                break;
            case PlatformType.QQZone:
                break;
            case PlatformType.IAround:
                break;
            case PlatformType.SinaWeibo:
                snsArgs.type = 0;
                snsArgs.msg = DetailLable.text;
                NotifyManager.RaiseEvent(SDK.SNS.ToString(), snsArgs);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Closes the share notice through the scene manager; the chosen platform is left as it is.
    /// </summary>
    private void CancelButton()
    {
        SceneManager.UINotice(UINoticeStatus.CloseShare);
    }
    /// <summary>
    /// 新浪微博
    /// </summary>
    private void XinLangWeiboButton()
    {
        ShareGroup.SetActive(true);
        SelectGroup.SetActive(false);
        m_platform = PlatformType.SinaWeibo;
    }

    /// <summary>
    /// 腾讯微博
    /// </summary>
    private void TencentWeiboButton()
    {
        ShareGroup.SetActive(true);
        SelectGroup.SetActive(false);
        m_platform = PlatformType.TencentWeibo;
    }

    /// <summary>
    /// QQ空间
    /// </summary>
    private void QQKongJianButton()
    {
        ShareGroup.SetActive(true);
        SelectGroup.SetActive(false);
        m_platform = PlatformType.QQZone;
    }
    /// <summary>
    /// iAround
    /// </summary>
    private void IAroundButton()
    {
        ShareGroup.SetActive(true);
        SelectGroup.SetActive(false);
        m_platform = PlatformType.IAround;
    }
}
