/*
 * Moves the object by a motion vector and keeps it resting on surfaces below it by raycasting
 * downward. Contact is reported through SendMessage as OnColliderEnter, OnColliderStay and
 * OnColliderExit. Start must run before Move, because Move uses the transform cached there.
 */
using UnityEngine;

public class MyCharacterController : MonoBehaviour {

	public float MinDistance;
    public float MaxDistance;
    Transform m_myTransform;
    Vector3 m_pos;
    RaycastHit m_hitInfo;
    GameObject m_hitObj;
	// Use this for initialization
	void Start () {
        m_myTransform = transform;
	}

    public void Move(Vector3 motion)
    { 
        m_pos = m_myTransform.position + motion;
        // Ground checks run only when the object is not moving upward, so a rising object never
        // snaps to a surface or gets contact messages.
        if (motion.y <= 0)
        {
            if (Physics.Raycast(m_pos, Vector3.down, out m_hitInfo, MaxDistance))
            {
                GameObject go = m_hitInfo.transform.gameObject;
                // A hit farther than MinDistance but within MaxDistance changes nothing: there is
                // no snap, no message, and the current contact object is kept.
                if (m_hitInfo.distance < MinDistance)
                {
                    m_pos.y = m_hitInfo.point.y + MinDistance;
                    if (m_hitObj != go)
                    {
                        m_hitObj = go;
                        SendMessage("OnColliderEnter", m_hitInfo);
                    }
                    else
                    {
                        SendMessage("OnColliderStay", m_hitInfo);
                    }
                }
            }
            else if(m_hitObj!=null)
            {
                SendMessage("OnColliderExit", m_hitInfo);
                m_hitObj = null;
            }
        }
        m_myTransform.position = m_pos;
    }
}
