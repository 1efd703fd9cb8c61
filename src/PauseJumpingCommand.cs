/*
 * Pauses the run (time stopped, pause popup shown); Retrograde gives back the time scale the run had.
 */
using UnityEngine;

public class PauseJumpingCommand : Command
{
    private static float m_timeScale = 1f;

    public void Execute()
    {
        m_timeScale = Time.timeScale;
        Time.timeScale = 0;
        SceneManager.UINotice(UINoticeStatus.GamePause);
    }

    public void Retrograde()
    {
        Time.timeScale = m_timeScale;
    }
}
