/*
 * Both the share and cancel buttons only hide the share tip window.
 */
using UnityEngine;

public class ShareTipsView : MonoBehaviour
{
    /// <summary>
    /// 关闭分享提示窗口
    /// </summary>
    void OnShareButton()
    {
        this.gameObject.SetActive(false);
    }

    void OnCancelButton()
    {
        this.gameObject.SetActive(false);
    }
}
