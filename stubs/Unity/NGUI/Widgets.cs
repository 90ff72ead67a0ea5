// Stand-in for the NGUI widgets the game scripts use: they keep their state, nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int width = 100;
    public int height = 100;
}

public class UILabel : UIWidget
{
    private string m_Text = "";

    public string text
    {
        get { return m_Text; }
        set { m_Text = value ?? ""; }
    }
}

public class UISprite : UIWidget
{
    public string spriteName = "";
    public float fillAmount = 1f;
}

// The project's extended input field: editing starts when it is selected and ends when it loses focus.
public class UIInput : MonoBehaviour
{
    public delegate void EditHandler(UIInput sender);

    public event EditHandler OnEditStart;
    public event EditHandler OnEditEnd;

    public string defaultText = "";
    public int characterLimit;

    private string m_Value = "";
    private bool m_Selected;

    public string value
    {
        get { return m_Value; }
        set { m_Value = value ?? ""; }
    }

    public string text
    {
        get { return value; }
        set { this.value = value; }
    }

    public bool isSelected
    {
        get { return m_Selected; }
        set
        {
            if (m_Selected == value)
            {
                return;
            }
            m_Selected = value;
            Raise(value ? OnEditStart : OnEditEnd);
        }
    }

    // For the host: plays the user selecting the field, typing text and leaving it.
    public void Type(string text)
    {
        isSelected = true;
        string typed = text ?? "";
        if (characterLimit > 0 && typed.Length > characterLimit)
        {
            typed = typed.Substring(0, characterLimit);
        }
        value = typed;
        isSelected = false;
    }

    private void Raise(EditHandler handler)
    {
        if (handler == null)
        {
            return;
        }
        foreach (EditHandler h in handler.GetInvocationList())
        {
            UnityEngine.Scene.Guard(() => h(this));
        }
    }
}

public class UIButton : MonoBehaviour
{
    public bool isEnabled = true;
}

public class UIToggle : MonoBehaviour
{
    public static UIToggle current;

    // Toggles with the same group other than 0 are one radio set: turning one on turns the rest off.
    public int group;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    private static readonly List<UIToggle> s_Toggles = new List<UIToggle>();

    private bool m_Value;

    public UIToggle()
    {
        // A toggle joins the list at construction and stays until it is destroyed; NGUI adds a
        // toggle in OnEnable and drops it in OnDisable, so a disabled toggle there takes no part
        // in its radio set.
        s_Toggles.Add(this);
    }

    internal static void ResetStatics()
    {
        s_Toggles.Clear();
        current = null;
    }

    public bool value
    {
        get { return m_Value; }
        set
        {
            if (m_Value == value)
            {
                return;
            }
            m_Value = value;
            if (value && group != 0)
            {
                s_Toggles.RemoveAll(t => !t);
                foreach (UIToggle other in s_Toggles.ToArray())
                {
                    if (other != this && other.group == group)
                    {
                        other.value = false;
                    }
                }
            }
            UIToggle previous = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = previous;
        }
    }
}

public class UIProgressBar : MonoBehaviour
{
    public static UIProgressBar current;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    private float m_Value;

    public float value
    {
        get { return m_Value; }
        set
        {
            float v = value < 0f ? 0f : (value > 1f ? 1f : value);
            if (m_Value == v)
            {
                return;
            }
            m_Value = v;
            UIProgressBar previous = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = previous;
        }
    }
}

public class UISlider : UIProgressBar
{
}

public class UIScrollBar : UISlider
{
}

/// <summary>
/// All three methods are empty, so nothing scrolls here, whereas NGUI's versions move the panel's
/// content and update any attached scroll bars.
/// </summary>
public class UIScrollView : MonoBehaviour
{
    public void ResetPosition()
    {
    }

    public void UpdatePosition()
    {
    }

    public void UpdateScrollbars()
    {
    }
}
