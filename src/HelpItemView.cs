/*
 * Fills one help page from a HelpConfigData record: the icon (resized to its sprite's native
 * size), the picture, the title and the body text.
 */
using UnityEngine;

public class HelpItemView : MonoBehaviour 
{
    public UISprite m_icon;
    public UILabel m_name;
    public UILabel m_content;
    public UISprite m_picture;
    public void SetData(HelpConfigData data)
    {
        m_icon.spriteName = data.IconName;
        m_icon.MakePixelPerfect();
        m_picture.spriteName = data.PictureName;
        m_name.text = data.Name;
        m_content.text = data.Contents;
    }
}
