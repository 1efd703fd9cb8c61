/*
 * The UI root of a scene: holds the 2D UI camera, gives the main hub's background (SubView's
 * BGObject), and on start shows the screens for the state SceneManager has recorded.
 */
using UnityEngine;

/// <summary>
/// UI根节点
/// </summary>
public class RootPanelManager : MonoBehaviour
{
    private static RootPanelManager m_instance;

    public Camera My2DCM;

    public static RootPanelManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = FindObjectOfType<RootPanelManager>();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// 大厅背景
    /// </summary>
    public static GameObject MyBGObject
    {
        get
        {
            SubView subView = FindObjectOfType<SubView>();
            return subView == null ? null : subView.BGObject;
        }
    }

    void Awake()
    {
        m_instance = this;
    }

    void Start()
    {
        SceneManager.ShowCurrent();
    }
}
