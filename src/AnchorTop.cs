/*
 * Moves the listed objects vertically once, using the same extra-height value as AnchorCenter.
 * PosChangeRl entries scale their y in proportion, and PosChangeAb entries shift down by that
 * amount. Every entry must be assigned, because the lambdas use item.transform directly.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnchorTop : View
{
    public List<GameObject> PosChangeRl;
    public List<GameObject> PosChangeAb;

    Vector3 m_tempPos;
    
	void Start ()
	{
        float newPhoneRadio = (float)Screen.height / (float)Screen.width;
        float myScaleY = (newPhoneRadio - 1.7778f) * 720f;

        CommonTools.ApplyAllItem<GameObject>(PosChangeRl, (item) =>
        {
            m_tempPos = item.transform.localPosition;
            // With myScaleY at 160, a y of 400 becomes 400 * 1038 / 878 ≈ 473, while a PosChangeAb
            // entry at 400 drops to 240.
            m_tempPos.y = ((myScaleY + 878f) / 878f) * item.transform.localPosition.y;
            item.transform.localPosition = m_tempPos;
        });

        CommonTools.ApplyAllItem<GameObject>(PosChangeAb, (item) =>
        {
            m_tempPos = item.transform.localPosition;
            m_tempPos.y = item.transform.localPosition.y - myScaleY;
            item.transform.localPosition = m_tempPos;
        });
	}
}
