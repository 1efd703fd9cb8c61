/*
 * Lazily created singleton holding the list of NetRETWorks results. UnityInvoker.Update dispatches
 * and removes index 0 once per frame, so items are handled in the order added, one per frame.
 */
using System.Collections.Generic;
using GameNet.GameNetData;

public class NetWorkInvoker : Controller
{
    #region Static Filed

    private static NetWorkInvoker _Instance;

    #endregion

    #region Instances

    private List<NetRETWorks> m_works;

    #endregion

    #region Private struction

    /// <summary>
    /// Private, so Instance is the only way to get an object.
    /// </summary>
    private NetWorkInvoker()
        : base()
    {
        m_works = new List<NetRETWorks>();
    }

    #endregion

    #region Property Function

    public static NetWorkInvoker Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new NetWorkInvoker();
            }
            return _Instance;
        }
    }

    public List<NetRETWorks> Works
    {
        get { return m_works; }
    }

    #endregion

    #region Override Function

    protected override void RegisterEventHandler()
    {
            
    }

    #endregion
}
