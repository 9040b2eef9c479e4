/*
 * Shows a selectable gift count entry in a draggable list: RefreshItem displays the integer bound
 * to the entry, and checking its checkbox reports that count to the gift control. PresentInfo
 * pairs a ranking entry with a flag.
 */
using UnityEngine;
using LoveDance.Client.Network.Selection;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Loader;
using LoveDance.Client.Data.Tips;

/// <summary>
/// 送礼数量选择条目
/// </summary>
public class SelectionCountItem : DragablePanelItemBase
{
    [SerializeField]
    private UICheckboxExtern m_CheckBox;
    [SerializeField]
    private UILabel m_CountLabel;
    private SelectionGiftControl m_Control;
    private int m_Count = 0;
    public override void RefreshItem()
    {
        // The bound data must be a boxed int, or this unboxing cast throws.
        m_Count = (int)m_ItemUIData;
        UIUtils.LabelShow(m_CountLabel,m_Count);
    }
    public override void SetItemCtrl(object ctrl, UISimpleGrid grid)
    {
        if (m_CheckBox != null)
        {
            // The grid's transform serves as the radio root for every entry in it.
            m_CheckBox.radioButtonRoot = grid.transform;
        }
        m_Control = ctrl as SelectionGiftControl;
    }

    void OnCheckCount(bool isChecked)
    {
        // Only checking reports the count; unchecking sends nothing.
        if(isChecked && m_Control != null)
        {
            m_Control.OnCheckCount(m_Count);
        }        
    }
}
/// <summary>
/// 点赞记录或者送花记录（比赛中未获奖的玩家）
/// </summary>
public class PresentInfo
{
    public SelectionRankingInfo RankingInfo;//点赞者
    public bool IsSpecial = false;//主题创建者
}
