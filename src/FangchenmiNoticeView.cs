/*
 * OK button handler: quits the app when Galobaldata.Instance.NogameTime is set, otherwise closes
 * the Fangchenmi notice.
 */
using UnityEngine;

public class FangchenmiNoticeView : MonoBehaviour
{
    public UILabel NoticeLable;
	void MyOKButton()
	{
		if (Galobaldata.Instance.NogameTime) {
						Application.Quit ();
				} else {
						SceneManager.UINotice (UINoticeStatus.CloseFangchenmi, string.Empty, string.Empty);
				}
	}
}
