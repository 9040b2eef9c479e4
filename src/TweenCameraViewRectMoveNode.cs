/*
 * Tweens a camera's viewport rect. Play snaps the rect to m_From, and each DoUpdate adds the frame
 * time and lerps every rect field toward m_To, stopping once the delay and duration have passed.
 * InitNode must supply the camera first, or nothing changes.
 */
using System;
using UnityEngine;

/// <summary>
/// 相机视口的一段移动：等待m_Delay秒后，在m_Duration秒内从m_From移到m_To
/// </summary>
[Serializable]
public class TweenCameraViewRectMoveNode
{
    [SerializeField]
    private Rect m_From = new Rect(0f, 0f, 1f, 1f);
    [SerializeField]
    private Rect m_To = new Rect(0f, 0f, 1f, 1f);
    [SerializeField]
    private float m_Delay = 0f;
    [SerializeField]
    private float m_Duration = 1f;

    private Camera m_Camera = null;
    private float m_Elapsed = 0f;
    private bool m_IsPlaying = false;

    public bool IsPlayering
    {
        get { return m_IsPlaying; }
    }

    public void InitNode(Camera camera)
    {
        m_Camera = camera;
    }

    public void Play()
    {
        m_Elapsed = 0f;
        m_IsPlaying = true;
        SetRect(0f);
    }

    /// <summary>
    /// 每帧推进一次，走完后停下
    /// </summary>
    public void DoUpdate()
    {
        if (!m_IsPlaying)
        {
            return;
        }
        m_Elapsed += Time.deltaTime;
        // t stays 0 during the delay; e.g. delay 0.5, duration 1, elapsed 1.0 gives t = 0.5. A
        // zero duration jumps to 1 once the delay ends.
        float t = m_Duration > 0f ? Mathf.Clamp01((m_Elapsed - m_Delay) / m_Duration) : (m_Elapsed >= m_Delay ? 1f : 0f);
        SetRect(t);
        if (t >= 1f)
        {
            m_IsPlaying = false;
        }
    }

    private void SetRect(float t)
    {
        if (m_Camera == null)
        {
            return;
        }
        m_Camera.rect = new Rect(Mathf.Lerp(m_From.x, m_To.x, t), Mathf.Lerp(m_From.y, m_To.y, t),
            Mathf.Lerp(m_From.width, m_To.width, t), Mathf.Lerp(m_From.height, m_To.height, t));
    }
}
