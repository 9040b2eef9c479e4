/*
 * Shows the selected mode, scene and song names in three labels, and scrolls the song name
 * sideways when its printed width is wider than the culling panel's clip range. UpdateSong
 * measures the text, chooses static centered placement or scrolling placement, and records the
 * scroll start time. Update then calls AnimMoveSongName every frame while scrolling is on, which
 * slides the label left and wraps it back to the panel's right edge.
 */
using UnityEngine;

/// <summary>
/// 选歌界面简介信息
/// </summary>
public class MusicChooseUI_Briefing : MonoBehaviour
{
    [SerializeField]
    private UILabel m_ModeName;
    [SerializeField]
    private UILabel m_SceneName;
    [SerializeField]
    private UILabel m_SongName;
    [SerializeField] 
    private UIPanel m_CullingPanel;
    /// <summary>
    /// Set only by UpdateSong; while it is true, Update runs the scroll animation each frame.
    /// </summary>
    private bool m_IsMoveSongName = false;
    [SerializeField]
    private Vector3 m_VecStatic = new Vector3(-5,0,-5);
    [SerializeField]
    private Vector3 m_VecDynamic = new Vector3(-85, 0, -5);
    [SerializeField]
    private float m_MoveSpeed = 0.0002f;
    /// <summary>
    /// Extra gap added past the label's line width, so the lerp target lies beyond the wrap
    /// threshold and the label is sure to reach it.
    /// </summary>
    private float m_SpaceLine = 50;
    private float m_StrTime;
    private Vector3 mTempPos = Vector3.zero;

    private int m_SongNameWidth;

    public void UpdateMode(string mode)
    {
        m_ModeName.text = mode;
    }

    public void UpdateScene(string scene)
    {
        m_SceneName.text = scene;
    }

    public void UpdateSong(string song)
    {
        // Without both label and panel there is nothing to measure against, so the song text is
        // left unchanged.
        if(m_SongName == null || m_CullingPanel == null)
            return;
        
        m_SongName.text = song;
        // Printed width times the label's x scale, rounded up; for example 12.3 times a scale of
        // 24 gives 295.2, stored as 296.
        m_SongNameWidth = Mathf.CeilToInt(GlobalValue.s_UIFont.CalculatePrintedSize(m_SongName.text, false, UIFont.SymbolStyle.None).x * m_SongName.cachedTransform.localScale.x);
        m_SongName.lineWidth = m_SongNameWidth + 20;
        // clipRange.z is the visible width; a name that fits is centered and stays still.
        if (m_SongNameWidth > m_CullingPanel.clipRange.z)
        {
            m_IsMoveSongName = true;
            m_SongName.pivot = UIWidget.Pivot.Left;
            m_SongName.cachedTransform.localPosition = m_VecDynamic;
            m_StrTime = Time.time;
        }
        else
        {
            m_IsMoveSongName = false;
            m_SongName.pivot = UIWidget.Pivot.Center;
            m_SongName.cachedTransform.localPosition = m_VecStatic;
        }
    }

    void AnimMoveSongName()
    {
        // Lerps from the current x toward m_VecDynamic.x - lineWidth - 50, with t growing as time
        // passes since m_StrTime. For a width of 300 the line width is 320, so the target is -85 -
        // 320 - 50 = -455.
        mTempPos.x = Mathf.Lerp(m_SongName.cachedTransform.localPosition.x,
            m_VecDynamic.x - m_SongName.lineWidth - m_SpaceLine, (Time.time - m_StrTime) * m_MoveSpeed);
        mTempPos.y = 0;
        mTempPos.z = -5;
        m_SongName.cachedTransform.localPosition = mTempPos;
        // With width 300 the wrap happens at x <= -385, which comes before the -455 target. The
        // label then jumps to -85 plus the clip width, keeps z at -5, and restarts the timer.
        if (m_SongName.cachedTransform.localPosition.x <= m_VecDynamic.x - m_SongNameWidth)
        {
            mTempPos.x = m_CullingPanel.clipRange.z;
            mTempPos.y = 0;
            mTempPos.z = 0;
            m_SongName.cachedTransform.localPosition = m_VecDynamic + mTempPos;
            m_StrTime = Time.time;
        }
    }

    void Update()
    {
        if (m_IsMoveSongName) AnimMoveSongName();
    }
}
