/*
 * A category tab whose checkbox, when checked, stops the spring motion of its drag panel.
 * SetChecked sets the tab from code.
 */
using LoveDance.Client.Common;
using UnityEngine;

/// <summary>
/// 左侧类别标签
/// </summary>
public class DyeingClothTabItem : DragpanelItem
{
    #region  variable
    [SerializeField] private UICheckboxExtern m_CheckBox;
    [SerializeField] private UIDragPanelContents m_DragPanelContents;
    /// <summary>
    /// Holds a MallUICategory name as a string, defaulting to All.
    /// </summary>
    [EnumStringAttribute(typeof(MallUICategory))]
    [SerializeField] string m_Category = MallUICategory.All.ToString();
    #endregion

    #region function
    void OnActivate(bool isChecked)
    {
        if (isChecked)
        {
            if (m_DragPanelContents.draggablePanel != null)
                m_DragPanelContents.draggablePanel.DisableSpring();
        }
    }

    /// <summary>
    /// 选取
    /// </summary>
    /// <param name="isChecked"></param>
    public void SetChecked(bool isChecked)
    {
        // An already checked box raises no event when set again, so OnActivate is called directly
        // with the requested value.
        if (m_CheckBox.isChecked)
        {
            OnActivate(isChecked);
        }
        else
        {
            m_CheckBox.CheckedInstantly = isChecked;
        }
    }
    #endregion

    public override UIDragPanelContents DragPanelContents
    {
        get { return m_DragPanelContents; }
    }
}
