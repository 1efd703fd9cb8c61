/*
 * Fills its label with a fixed block of text every time it is enabled; Update does nothing.
 */
using UnityEngine;

public class SystemNoticeView : MonoBehaviour
{
    public UILabel lable;

    void OnEnable()
    {
        SetText();
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// The text is one hard-coded string built from several lines joined by newline characters,
    /// some of them wrapped in inline bracket markup.
    /// </summary>
    void SetText()
    {
        lable.text = "[00ff00]New Label[-]\n" +
            "sdasdadadadsadasdaaaaaaaaaaaaaaaaasadsadadasdawweweww\n" +
            "[eeff00]sdssdssd[-]\n" +
            "[ff0000]sdfsffsssssssssssssssssssssdfsdfsdfsfsdffsdfsdfsfsdfsdfsfsdfs\n" +
            "[334455]sdsdddvfdsbdbsdfsbsdfshjkksadnfvnlaskjdlfvaskdjfovksadvksnakdvnknadkvnkandkvnkjasdkvnkandsvknkasndvknkandvknaskdnvknakdnvknsakdvnkasndkvnkandskvnksndvnksdnvknaksnkvdkasnkvksdkvakk";
    }
}
