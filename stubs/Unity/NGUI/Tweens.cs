// Stand-in for the NGUI tweens the game scripts use: they play over game time and call onFinished.
using System.Collections.Generic;
using UnityEngine;

// A tween moves only after Play/PlayForward/PlayReverse; at its end it disables itself and runs onFinished.
public abstract class UITweener : MonoBehaviour
{
    public static UITweener current;

    public float duration = 1f;
    public float delay;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    private float m_Factor;
    private float m_Direction = 1f;
    private bool m_Playing;
    private float m_StartAt;

    public float tweenFactor
    {
        get { return m_Factor; }
        set
        {
            m_Factor = value < 0f ? 0f : (value > 1f ? 1f : value);
            Apply(m_Factor);
        }
    }

    public void Play(bool forward)
    {
        m_Direction = forward ? 1f : -1f;
        m_Playing = true;
        m_StartAt = Time.time + delay;
        enabled = true;
    }

    public void PlayForward()
    {
        Play(true);
    }

    public void PlayReverse()
    {
        Play(false);
    }

    public void ResetToBeginning()
    {
        tweenFactor = m_Direction > 0f ? 0f : 1f;
    }

    protected abstract void Apply(float factor);

    protected void Update()
    {
        if (!m_Playing || Time.time < m_StartAt)
        {
            return;
        }
        // The tween is linear and plays once; NGUI's style (Loop, PingPong) and animationCurve are
        // absent, so the factor moves evenly by deltaTime / duration each frame.
        float step = duration > 0f ? Time.deltaTime / duration : 1f;
        tweenFactor = m_Factor + m_Direction * step;
        bool done = m_Direction > 0f ? m_Factor >= 1f : m_Factor <= 0f;
        if (!done)
        {
            return;
        }
        m_Playing = false;
        enabled = false;
        UITweener previous = current;
        current = this;
        EventDelegate.Execute(onFinished);
        current = previous;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Apply(float factor)
    {
        transform.localPosition = from + (to - from) * factor;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void Apply(float factor)
    {
        transform.localScale = from + (to - from) * factor;
    }
}
