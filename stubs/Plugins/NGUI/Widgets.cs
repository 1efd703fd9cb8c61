/*
 * Stand-in for NGUI's widgets and panel: UIWidget, UILabel, UISprite, UITexture, UIAtlas, UIPanel.
 * Nothing is drawn; each keeps the state the game sets, for the host and the tests to read.
 */
using UnityEngine;

/// <summary>Base of every drawn element.</summary>
public abstract class UIWidget : MonoBehaviour
{
    /// <summary>The point of the widget that sits at its position.</summary>
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    private Pivot m_pivot = Pivot.Center;
    private int m_depth;

    public Pivot pivot { get { return m_pivot; } set { m_pivot = value; } }

    public int depth { get { return m_depth; } set { m_depth = value; } }

    /// <summary>The texture drawn; a widget that has none gives null.</summary>
    public virtual Texture mainTexture { get { return null; } set { } }

    /// <summary>Would size the widget to its image's pixels; no images here.</summary>
    public virtual void MakePixelPerfect()
    {
    }
}

/// <summary>A text widget.</summary>
public class UILabel : UIWidget
{
    private string m_text = "";
    private int m_lineWidth;
    private Color m_effectColor = new Color(0f, 0f, 0f);

    public string text { get { return m_text; } set { m_text = value ?? ""; } }

    /// <summary>Width in pixels after which the text wraps (0 = no wrap).</summary>
    public int lineWidth { get { return m_lineWidth; } set { m_lineWidth = value; } }

    /// <summary>Colour of the shadow or outline.</summary>
    public Color effectColor { get { return m_effectColor; } set { m_effectColor = value; } }
}

/// <summary>A widget showing one sprite of an atlas by name.</summary>
public class UISprite : UIWidget
{
    private string m_spriteName = "";

    public string spriteName { get { return m_spriteName; } set { m_spriteName = value; } }
}

/// <summary>A widget showing a whole texture.</summary>
public class UITexture : UIWidget
{
    private Texture m_texture;

    public override Texture mainTexture { get { return m_texture; } set { m_texture = value; } }
}

/// <summary>A set of sprites packed in one texture.</summary>
public class UIAtlas : MonoBehaviour
{
}

/// <summary>Holds widgets; clipRange is the visible window (center x, y and size z, w).</summary>
public class UIPanel : MonoBehaviour
{
    private Vector4 m_clipRange;

    public Vector4 clipRange { get { return m_clipRange; } set { m_clipRange = value; } }
}
