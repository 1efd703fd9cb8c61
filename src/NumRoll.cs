/*
 * Rolls the number shown by a label from one value to another over a given time.
 */
using UnityEngine;

public class NumRoll
{
    /// <summary>
    /// Shows from..to on the label over the given seconds, a step each frame; a later roll on the
    /// same label replaces the running one.
    /// </summary>
    public static void Roll(UILabel label, int from, int to, float duration)
    {
        Roller roller = label.gameObject.GetComponent<Roller>();
        if (roller == null)
        {
            roller = label.gameObject.AddComponent<Roller>();
        }
        roller.Begin(label, from, to, duration);
    }

    private class Roller : MonoBehaviour
    {
        private UILabel m_label;
        private int m_from;
        private int m_to;
        private float m_duration;
        private float m_time;
        private bool m_isRolling;

        public void Begin(UILabel label, int from, int to, float duration)
        {
            m_label = label;
            m_from = from;
            m_to = to;
            m_duration = duration;
            m_time = 0f;
            m_isRolling = true;
            m_label.text = from.ToString();
        }

        private void Update()
        {
            if (!m_isRolling)
            {
                return;
            }
            m_time += Time.deltaTime;
            if (m_time >= m_duration)
            {
                m_label.text = m_to.ToString();
                m_isRolling = false;
                return;
            }
            m_label.text = (m_from + (int)((m_to - m_from) * m_time / m_duration)).ToString();
        }
    }
}
