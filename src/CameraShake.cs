/*
 * After Shake is called, moves this object vertically like a damped spring around a point 25 units
 * above the MyLucasObj transform, which must exist when Start runs. Each frame the previous speed
 * is scaled by Attenuate and pulled toward that point by K. The shake ends after Times full
 * swings.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    public float K;       //速度跟进系数
    public float Speed0;   //x速度下限
    public float Attenuate;//衰减系数
    public int Times;

    float m_targetOffset;
    public bool m_isShake;

    float m_distance;
    float m_lastSpeed;
    float m_speed;

    float m_times;
    Transform m_myTrf;
    public Transform m_targetTrf;

    void Start()
    {
        m_myTrf = transform;
		m_targetTrf = ObjectManager.MyLucasObj.transform;
        m_targetOffset = 25;

    }

    void Update()
    {
		if ((m_targetTrf != null) && m_isShake)
		{
			Move();

		}
    }

    [ContextMenu("Shake")]
    public void Shake()
    {
        m_lastSpeed = Speed0;
        m_times = 0;
        m_isShake = true;
    }

    void SetTargetTrf(Transform target)
    {
        m_targetTrf = target;
    }

    void Move()
    {
        //v = v(t-1) * Attenuate + (s - s0) * K * t;
        m_distance = m_targetOffset;
        m_distance += m_targetTrf.position.y - m_myTrf.position.y;

        m_speed = m_lastSpeed * Attenuate + m_distance * K * Time.deltaTime;
        Vector3 pos = m_myTrf.position;
        pos.y += m_speed * Time.deltaTime;
        m_myTrf.position = pos;

        float product = m_speed * m_lastSpeed;
        // This is true when the product is zero or negative, meaning the speed reversed or
        // stopped; each reversal counts half a swing, so a Times of 3 ends after six reversals.
        if (Mathf.Abs(product) ==  - product)//符号相反 计次数 + 0.5
        {
            m_times += 0.5f;
            if (m_times >= Times)
            {
                m_isShake = false;
            }
        }

        m_lastSpeed = m_speed;
    }
}
