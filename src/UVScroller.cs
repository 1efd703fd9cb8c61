/*
 * Scrolls the main texture offset of this renderer's material by a set speed per axis, and pauses
 * while the renderer is not visible.
 */
using UnityEngine;

public class UVScroller : MonoBehaviour
{

    public float scrollSpeedX = 0.1f;
    public float scrollSpeedY = 0.1f;

    private Vector2 m_offset = Vector2.zero;    
    void Update()
    {
        if (!renderer.isVisible)
        {
            return;
        }

        m_offset.x += Time.deltaTime * scrollSpeedX;
        m_offset.y += Time.deltaTime * scrollSpeedY;

        // Keeps each offset within -1 to 1 by wrapping: 0.95 plus 0.1 gives 1.05, which becomes
        // 0.05.
        if (m_offset.x > 1)
            m_offset.x--;
        if (m_offset.y > 1)
            m_offset.y--;
        if (m_offset.x < -1)
            m_offset.x++;
        if (m_offset.y < -1)
            m_offset.y++;

        renderer.material.SetTextureOffset("_MainTex", m_offset);        
    }
}
