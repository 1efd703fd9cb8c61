/*
 * Scrolls a background behind the main camera at a reduced rate. The current theme layer picks one
 * of three bands, and each band has its own start height from ChangeLevels, its own scroll ratio,
 * and a base 720 units above the previous band.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraBGManager : MonoBehaviour
{
    public float m_fixedOffset = -30.5f;  /*固定调节的偏移量*/
    public List<int> ChangeLevels;      /*相机滚动背景层次切换的高度值*/
    public List<float> m_scales;        /*相机滚动背景的滚动比例*/

    float m_realOffset;
    Transform m_targetTrf;

    Vector3 m_pos;
    int m_index;

    void Start()
    {
        CalcScales();
        m_targetTrf = Camera.main.transform;
    }

    void Update()
    {
        if (m_targetTrf != null)
        {
            Move();
        }
    }

    void CalcScales()
    {
        m_scales = new List<float>();
        // Adds one ratio for each gap between neighbouring levels, plus 0.0625 for the last band;
        // levels 0, 10, 30 give 0.1875, 0.09375 and 0.0625, replacing any inspector values.
        for (int i = 0; i < ChangeLevels.Count - 1; i++)
        {
            m_scales.Add(1.875f / (ChangeLevels[i + 1] - ChangeLevels[i]));
        }
        m_scales.Add(0.0625f);
    }

    void Move()
    {
        m_pos = transform.position;

        // A layer not listed keeps the previous index, and ChangeLevels needs at least three
        // entries for index 2.
        switch (ThemeManager.Instance.CrtBGLayer)
        {
            case BGLayer.BG_Ground:
                m_index = 0;
                break;
            case BGLayer.BG_Island:
                m_index = 1;
                break;
            case BGLayer.BG_Block:
                m_index = 2;
                break;
        }
        m_realOffset = m_fixedOffset - ChangeLevels[m_index] * 384;

        // For example, with level 10 at index 1 and the camera at y 4000: (4000 - 30.5 - 3840) *
        // 0.09375 ≈ 12.1, plus 720 gives about 732.
        m_pos.y = (m_targetTrf.position.y + m_realOffset) * m_scales[m_index];
        m_pos.y += 720 * m_index;
        transform.position = m_pos;
    }
}
