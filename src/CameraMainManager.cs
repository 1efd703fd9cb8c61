/*
 * Makes the camera follow a target vertically, easing toward a height set by m_targetOffset.
 * Fever, dying, rescue and theme events change that offset or snap the camera. InitPos must run
 * first, since it stores both transforms, registers the handlers and places the camera. Folloing
 * is then called from outside each frame. Fever enter, fever exit and theme change hide the camera
 * object, and fever in, fever out and theme OK show it again.
 */
using UnityEngine;

public class CameraMainManager : View
{
    /// <summary>
    /// The camera rests at target y minus the offset, so negative values keep it above the target
    /// (25 normally, 60 in fever, 85 during rescue) and DyingOffset holds it 100 below.
    /// </summary>
    private const int NormalOffset = -25;
    private const int FeverFirstOffset = -35;
    private const int FeverOffset = -60;
    private const int DyingOffset = 100;
    
    public float K;//速度控制系数

    Transform m_myTrf;
    Transform m_targetTrf;

    Vector3 m_posTemp;
    float m_targetOffset;  
    float m_offsetZ;
    float m_distance;
    float m_speed;

    public void InitPos(Transform targetTrf)
    {
        m_speed = 0f;
        m_myTrf = transform;
        m_targetOffset = NormalOffset;
        RegistEventHandler();

        // The 100f factor makes the integer division a float division; a 1080x1920 screen gives
        // about -177.8.
        m_offsetZ = -100f * Screen.height / Screen.width;
        m_targetTrf = targetTrf;
        m_myTrf.position = new Vector3(0,
                        targetTrf.position.y - m_targetOffset,
                        m_offsetZ);
    }

    public void Folloing()
    {
        // Speed is proportional to the remaining gap, so each frame closes K * deltaTime of it;
        // with K at 2, 50 frames per second and a 10-unit gap, the camera moves 0.4.
        m_distance = m_targetTrf.position.y - m_myTrf.position.y - m_targetOffset;
        m_speed = m_distance * K;
        m_posTemp = m_myTrf.position;
        m_posTemp.y += m_speed * Time.deltaTime;
        m_myTrf.position = m_posTemp;
    }
    #region Event Handlers
    void EventFeverEnterHandle(NotifyArgs e)
    {
        gameObject.SetActive(false);
    }

    void EventFeverInHandle(NotifyArgs e)
    {
        gameObject.SetActive(true);
        m_targetOffset = FeverOffset;
        // Snaps the camera 35 above the target, and Folloing then eases it up to the 60-unit fever
        // height; z becomes the target's z plus m_offsetZ.
        m_posTemp = m_targetTrf.position + new Vector3(0, -FeverFirstOffset, m_offsetZ);
        m_posTemp.x = 0;
        m_myTrf.position = m_posTemp;
    }

    void EventFeverExitHandle(NotifyArgs e)
    {
        gameObject.SetActive(false);
    }

    void EventFeverOutHandle(NotifyArgs e)
    {
        gameObject.SetActive(true);
        m_targetOffset = NormalOffset;
        m_posTemp = m_targetTrf.position + new Vector3(0, -m_targetOffset, m_offsetZ);
        m_posTemp.x = 0;
        m_myTrf.position = m_posTemp;
    }

    void EventDyingHandle(NotifyArgs e)
    {
        m_targetOffset = DyingOffset;
    }    

    void EventStruggleHandle(NotifyArgs e)
    {
        m_targetOffset = NormalOffset;
    }

    void EventRescueHandle(NotifyArgs e)
    {
        m_targetOffset = -85;
    }

    void EventRescueEndHandle(NotifyArgs e)
    {
        m_targetOffset = NormalOffset;
    }

    void EventChangeThemeHandle(NotifyArgs e)
    {
        gameObject.SetActive(false);
    }

    void EventChangeThemeOKHandle(NotifyArgs e)
    {
        // Only y is set back to the resting height before the camera is shown, so x and z keep
        // their current values.
        m_posTemp = m_myTrf.position;
        m_posTemp.y = m_targetTrf.position.y - m_targetOffset;
        m_myTrf.position = m_posTemp;
        gameObject.SetActive(true);
    }

    void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventFeverEnter.ToString(), EventFeverEnterHandle);
        AddEventHandler(NotifyEventTypes.EventFeverIn.ToString(), EventFeverInHandle);
        AddEventHandler(NotifyEventTypes.EventFeverExit.ToString(), EventFeverExitHandle);
        AddEventHandler(NotifyEventTypes.EventFeverOut.ToString(), EventFeverOutHandle);
        AddEventHandler(NotifyEventTypes.EventDying.ToString(), EventDyingHandle);
        AddEventHandler(NotifyEventTypes.EventStruggle.ToString(), EventStruggleHandle);
        AddEventHandler(NotifyEventTypes.EventRescue.ToString(), EventRescueHandle);
        AddEventHandler(NotifyEventTypes.EventChangeTheme.ToString(), EventChangeThemeHandle);
        AddEventHandler(NotifyEventTypes.EventChangeThemeOK.ToString(), EventChangeThemeOKHandle);
        AddEventHandler(NotifyEventTypes.RescueEnd.ToString(), EventRescueEndHandle);
    }
    #endregion
}
