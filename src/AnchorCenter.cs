/*
 * Resizes the listed UI pieces once at startup from one extra-height value, myScaleY, taken from
 * the screen's height-to-width ratio. Sprites get taller, clipped panels reach further down, and
 * scroll bars grow longer. Null entries in any list are skipped, and the shared m_tempSize forces
 * z scale to 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnchorCenter : View
{
    public List<UISprite> ScaleChange;//针对背景图、表格背景，长度不变，壁纸两侧继续有图
    public List<UIPanel> Panels;
    public List<UIScrollBar> ScrollBars;//滚动条

    Vector3 m_tempSize;
    
	void Start ()
	{
        float newPhoneRadio = (float)Screen.height / (float)Screen.width;
        // A ratio of 1.7778 changes nothing; 1080x2160 gives (2.0 - 1.7778) * 720 ≈ 160, and
        // shorter screens give a negative value that shrinks items.
        float myScaleY = (newPhoneRadio - 1.7778f) * 720f;

        m_tempSize = Vector3.zero;
        CommonTools.ApplyAllItem<UISprite>(ScaleChange, (item) =>
        {
            if (item != null)
            {
                m_tempSize.x = item.transform.localScale.x;
                m_tempSize.y = myScaleY + item.transform.localScale.y;
                m_tempSize.z = 1;
                item.transform.localScale = m_tempSize;
            }
        });

        CommonTools.ApplyAllItem<UIPanel>(Panels, (item) =>
        {
            if(item != null)
            {
                // Lowering the clip center by half the extra height while adding all of it to the
                // height keeps the top edge fixed, so only the bottom extends.
                item.clipRange = new Vector4(item.clipRange.x, item.clipRange.y - myScaleY / 2, item.clipRange.z, item.clipRange.w + myScaleY);
            }
        });

        CommonTools.ApplyAllItem<UIScrollBar>(ScrollBars, (item) =>
        {
            if (item != null)
            {
                m_tempSize.x = item.transform.localScale.x;
                // Scroll bars grow in smaller steps: with myScaleY at 160, the y scale rises by
                // 160 / 720 * 1.75 ≈ 0.39.
                m_tempSize.y = myScaleY / 720f * 1.75f + item.transform.localScale.y;
                m_tempSize.z = 1;
                item.transform.localScale = m_tempSize;
            }
        });
	}
}
