/*
 * One row in the line list. SetLineInfo fills in the line name, a load indicator and an audition
 * marker from a server info, and a click forwards the line id to the controller. Rows are pooled,
 * so each fill first hides all state icons and restores the normal colors and button state, unless
 * the row is the current line. The first fill records the label colors as the normal ones.
 */
using UnityEngine;
using LoveDance.Client.Network.SwitchLine;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.SwitchLine;

/// <summary>
/// 线路条目界面
/// </summary>
public class SwitchLineUI_LineItem : DragpanelItem
{
    [SerializeField]
    private UILabel m_LineName;
    [SerializeField]
    private UILabel m_LineState;
    [SerializeField]
    private UISprite[] m_StateIcon;
    [SerializeField]
    private UIImageButton m_LineButton;
    [SerializeField]
    private GameObject m_AuditionLine;
    /// <summary>
    /// Set by the list each time the row is occupied; clicks do nothing while it is null.
    /// </summary>
    public SwitchLineUI_Controle m_EventReciv;
    private int m_LineId;
    private byte m_LineStateLev;
    private Color m_NameColor;
    private Color m_StateColor;
    /// <summary>
    /// Colors are captured on the first fill, before any current-line recoloring, so reuse never
    /// takes white as the normal color.
    /// </summary>
    private bool m_ColorsSaved;


    public void SetLineInfo(CGameServerInfo info)
    {
        // ShowState only turns icons on, so icons from a previous use of the row would otherwise
        // stay lit.
        HideAllState();
        m_LineId = info.m_nLineId;
        m_LineName.text = info.m_strServerName;
        this.ShowState(info.m_nOnlinePlayersNum, info.m_nLimitNum);
        if (!m_ColorsSaved)
        {
            m_NameColor = m_LineName.color;
            m_StateColor = m_LineState.color;
            m_ColorsSaved = true;
        }
        if (m_LineId == SwitchLineData.m_CurrentLineID)
        {
            // Only the current line gets the white, disabled look. Other pooled items are reset to
            // their normal colors and re-enabled.
            this.SetAsCurrentLine();
        }
        else
        {
            m_LineName.color = m_NameColor;
            m_LineState.color = m_StateColor;
            m_LineButton.isEnabled = true;
        }

        m_AuditionLine.SetActive(info.m_bIsAuditionLine);
    }

    //如果是当前线路 则显示白色字并禁用按钮
    private void SetAsCurrentLine()
    {
        m_LineName.color = Color.white;
        m_LineState.color = Color.white;
        m_LineButton.isEnabled = false;
    }

    private void HideAllState()
    {
        int count = m_StateIcon.Length;
        for(int i = 0; i < count; i++)
        {
            UISprite stateIcon = m_StateIcon[i];
            if (stateIcon != null)
            {
                stateIcon.gameObject.SetActive(false);
            }
            else
            {
                Debug.LogError("SwitchLineUI_LineItem HideAllState failed.UISprite can not be null.");
            }

        }
    }

    //三种线路状态：通畅 繁忙 爆满 线路当前人数/线路最大人数
    private void ShowState(int curLinePlayer,int curLineLimit)
    {
        // Ratio of online players to the limit. Examples: 450 of 500 is 0.9, giving level 7 and
        // crowded. 300 of 500 is 0.6, giving level 4 and busy. 100 of 500 is 0.2, giving level 1
        // because the 0.2 band is exclusive. A zero limit with players present gives infinity and
        // level 7. A negative or NaN ratio matches no band and keeps the previous level.
        float curPercent = (curLinePlayer + 0.0f) / (curLineLimit + 0.0f);
        if (curPercent >= 0.9f)
        {
            m_LineStateLev = 7;
        }
        else if (curPercent >= 0.8f)
        {
            m_LineStateLev = 6;
        }
        else if (curPercent >= 0.7f)
        {
            m_LineStateLev = 5;
        }
        else if (curPercent > 0.55f)
        {
            m_LineStateLev = 4;
        }
        else if (curPercent > 0.4f)
        {
            m_LineStateLev = 3;
        }
        else if (curPercent > 0.2f)
        {
            m_LineStateLev = 2;
        }
        else if (curPercent >= 0.0f)
        {
            m_LineStateLev = 1;
        }

        string iconSpriteName = "";
        // Levels 1–3 read as smooth, 4–5 as busy and 6–7 as crowded, each with its own icon
        // sprite.
        if (m_LineStateLev < 4)
        {
            iconSpriteName = "xx_liuchang";
            m_LineState.text = SystemTips.GetTipsContent("SwitchLine_LineSmooth");
        }
        else if (m_LineStateLev < 6)
        {
            iconSpriteName = "xx_fanmang";
            m_LineState.text = SystemTips.GetTipsContent("SwitchLine_LineBusy");

        }
        else
        {
            iconSpriteName = "xx_baoman";
            m_LineState.text = SystemTips.GetTipsContent("SwitchLine_LineCrowd");
        }

        // Lights the first m_LineStateLev icons, so m_StateIcon needs at least 7 entries to cover
        // a full line.
        for (int i = 0; i < m_LineStateLev; i++)
        {
            m_StateIcon[i].gameObject.SetActive(true);
            m_StateIcon[i].spriteName = iconSpriteName;
        }
    }

    private void OnLineClick()
    {
        if (m_EventReciv != null)
        {
            m_EventReciv.RequestSwitchLine(m_LineId);
        }
    }
}
