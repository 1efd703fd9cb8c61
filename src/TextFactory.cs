/*
 * Shows the floating "+N" texts of a run (score, coins, broken friend lines) above a target; each
 * text is a label that goes away after a second.
 */
using UnityEngine;

public class TextFactory
{
    private const float TextLife = 1f;
    private static TextFactory m_instance;

    public static TextFactory Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new TextFactory();
            }
            return m_instance;
        }
    }

    public void ShowTextEffect(int value, Transform target, Vector3 localPos, EffectTypes type, string iconName)
    {
        GameObject go = new GameObject(type.ToString());
        go.transform.parent = target;
        go.transform.localPosition = localPos;
        UILabel label = go.AddComponent<UILabel>();
        label.text = "+" + value;
        if (!string.IsNullOrEmpty(iconName))
        {
            go.AddComponent<UISprite>().spriteName = iconName;
        }
        go.AddComponent<TextLifeTime>();
    }

    private class TextLifeTime : MonoBehaviour
    {
        private float m_timeLeft = TextLife;

        private void Update()
        {
            m_timeLeft -= Time.deltaTime;
            if (m_timeLeft <= 0f)
            {
                Destroy(gameObject);
            }
        }
    }
}
