/*
 * Stand-in for NGUI's UIButtonColor, UIButton and UIButtonMessage. The host delivers a click as
 * the OnClick message NGUI would send to the touched object.
 */
using UnityEngine;

/// <summary>Base of UIButton (tints the button on hover and press in NGUI; nothing to tint here).</summary>
public class UIButtonColor : MonoBehaviour
{
}

/// <summary>A button that can be switched off.</summary>
public class UIButton : UIButtonColor
{
    private bool m_isEnabled = true;

    /// <summary>False when the button takes no clicks.</summary>
    public bool isEnabled { get { return m_isEnabled; } set { m_isEnabled = value; } }
}

/// <summary>On click, sends functionName to target (this object when target is null), with this object as argument.</summary>
public class UIButtonMessage : MonoBehaviour
{
    /// <summary>Set by the view that makes the button (a property, so scene building leaves it empty).</summary>
    public GameObject target { get; set; }
    public string functionName;

    void OnClick()
    {
        if (string.IsNullOrEmpty(functionName))
        {
            return;
        }
        GameObject receiver = (target != null) ? target : gameObject;
        receiver.SendMessage(functionName, gameObject);
    }
}
