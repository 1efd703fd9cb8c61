/*
 * A confirm dialog driven by a UINoticePopOutArgs. SetData copies its text, and each button runs
 * the matching callback before closing the notice.
 */
using UnityEngine;

public class TwoButtonConfirmView : MonoBehaviour
{
    public UINoticePopOutArgs _UINoticePopOutArgs;
    public UILabel Text;

    public void SetData()
    {
        Text.text = _UINoticePopOutArgs.NoticeText;
    }
    //<summary>
    //popout按钮绑定的OK按钮函数
    //</summary>
    private void MyOKButton()
    {
        _UINoticePopOutArgs.MyOKButton();
        SceneManager.UINotice(UINoticeStatus.Close);
    }
    private void MyCancelButton()
    {
        // A null cancel callback is simply skipped.
        if (_UINoticePopOutArgs.MyCancelButton != null)
        {
            _UINoticePopOutArgs.MyCancelButton();
        }
        SceneManager.UINotice(UINoticeStatus.Close);
    }
}
