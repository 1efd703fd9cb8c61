/*
 * A one-button notice whose handlers either close the notice or quit the application.
 */
using UnityEngine;

public class OneButtonNoticeView : MonoBehaviour
{
    public UILabel NoticeLable;

    private void MyOKButton()
    {
        SceneManager.UINotice(UINoticeStatus.CloseOneButton);
    }
    private void MyOKButton2()
    {
        Application.Quit();
    }
}
