using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A label that flashes its lines one after another: each line shows for m_fInterval seconds of
/// the time its owner passes to OnUpdate, then the next, from the first again after the last.
/// </summary>
public class FlashyComponent : MonoBehaviour
{
    [SerializeField]
    private UILabel m_Label = null;
    [SerializeField]
    private float m_fInterval = 3f;

    private List<string> m_Content = new List<string>();
    private int m_nCurLine = 0;
    private float m_fShownTime = 0f;

    public void SetContent(List<string> content)
    {
        m_Content = content != null ? content : new List<string>();
        m_nCurLine = 0;
        m_fShownTime = 0f;
        ShowLine();
    }

    public void OnUpdate(float deltaTime)
    {
        if (m_Content.Count < 2)
        {
            return;
        }
        m_fShownTime += deltaTime;
        if (m_fShownTime >= m_fInterval)
        {
            m_fShownTime = 0f;
            m_nCurLine = (m_nCurLine + 1) % m_Content.Count;
            ShowLine();
        }
    }

    void ShowLine()
    {
        UIUtils.LabelShow(m_Label, m_Content.Count > 0 ? m_Content[m_nCurLine] : string.Empty);
    }
}
