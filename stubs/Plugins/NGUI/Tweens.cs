/*
 * Stand-in for NGUI's tweens: UITweener, TweenPosition, TweenScale. While enabled, a tween moves
 * its factor from 0 to 1 over its duration (game time) and applies it, then switches itself off.
 */
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    /// <summary>Seconds from start to end.</summary>
    public float duration = 1f;

    private float m_factor;
    private float m_direction = 1f;

    /// <summary>How far the tween is, 0 at the start value and 1 at the end value.</summary>
    public float tweenFactor { get { return m_factor; } }

    /// <summary>Plays toward the end value (forward) or back toward the start.</summary>
    public void Play(bool forward)
    {
        m_direction = forward ? 1f : -1f;
        enabled = true;
    }

    /// <summary>Goes back to where the current direction starts.</summary>
    public void Reset()
    {
        m_factor = (m_direction > 0f) ? 0f : 1f;
        OnUpdate(m_factor);
    }

    protected void Update()
    {
        m_factor += (duration > 0f) ? m_direction * Time.deltaTime / duration : m_direction;
        bool finished = (m_direction > 0f) ? m_factor >= 1f : m_factor <= 0f;
        m_factor = (m_factor < 0f) ? 0f : ((m_factor > 1f) ? 1f : m_factor);
        OnUpdate(m_factor);
        if (finished)
        {
            enabled = false;
        }
    }

    /// <summary>Starts a fresh forward run.</summary>
    protected void Restart(float seconds)
    {
        duration = seconds;
        m_direction = 1f;
        m_factor = 0f;
        enabled = true;
    }

    /// <summary>Applies the value at this factor.</summary>
    protected abstract void OnUpdate(float factor);

    protected static Vector3 Lerp(Vector3 from, Vector3 to, float factor)
    {
        return from + (to - from) * factor;
    }
}

/// <summary>Moves the object's local position from <see cref="from"/> to <see cref="to"/>.</summary>
public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    void Awake()
    {
        from = transform.localPosition;
        to = from;
    }

    protected override void OnUpdate(float factor)
    {
        transform.localPosition = Lerp(from, to, factor);
    }

    /// <summary>Tweens the object from where it is now to pos over duration seconds.</summary>
    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition tween = go.GetComponent<TweenPosition>();
        if (tween == null)
        {
            tween = go.AddComponent<TweenPosition>();
        }
        tween.from = go.transform.localPosition;
        tween.to = pos;
        tween.Restart(duration);
        if (duration <= 0f)
        {
            tween.OnUpdate(1f);
            tween.enabled = false;
        }
        return tween;
    }
}

/// <summary>Scales the object's local scale from <see cref="from"/> to <see cref="to"/>.</summary>
public class TweenScale : UITweener
{
    public Vector3 from;
    public Vector3 to;

    void Awake()
    {
        from = transform.localScale;
        to = from;
    }

    protected override void OnUpdate(float factor)
    {
        transform.localScale = Lerp(from, to, factor);
    }
}
