/*
 * Sets the text of an info notice and closes it through the scene manager's notice state.
 */
using UnityEngine;

public class NoticeInfoView : MonoBehaviour
{
	public UILabel lable;

    public void setText(string text)
    {
        lable.text = text;
    }

	public void OnCloseButtonClick()
	{
		SceneManager.UINotice(UINoticeStatus.CloseNoticeInfo);
	}
}
