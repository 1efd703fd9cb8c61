/*
 * Picks the background layer for the player's height: ground, then islands from floor 10, then
 * blocks from floor 30.
 */
public class ThemeManager
{
    private static ThemeManager m_instance;
    private static readonly int[] m_changeLevels = { 10, 30 };

    public static ThemeManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new ThemeManager();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// 当前背景层
    /// </summary>
    public BGLayer CrtBGLayer
    {
        get
        {
            int level = ObjectManager.MyLucasModel == null ? 0 : ObjectManager.MyLucasModel.PosLevel;
            if (level >= m_changeLevels[1])
            {
                return BGLayer.BG_Block;
            }
            return level >= m_changeLevels[0] ? BGLayer.BG_Island : BGLayer.BG_Ground;
        }
    }
}
