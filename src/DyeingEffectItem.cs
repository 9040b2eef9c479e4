/*
 * Grid item for one light-effect dye entry. It loads the entry's icon on refresh and releases it
 * when hidden. It reports a check to the owning LightEffectCheckbox, and the grid serves as the
 * radio root so the items in one grid act as a group.
 */
using LoveDance.Client.Data.Dyeing;
using LoveDance.Client.Data;
using UnityEngine;

public class DyeingEffectItem : DragablePanelItemBase
{
    [SerializeField]
    private UIIcon m_Icon;
    [SerializeField]
    public UICheckboxExtern m_Checkbox;

    private CEffectDyeInfo m_EffectDyeInfo;

    private LightEffectCheckbox m_Ctrl;

    public CEffectDyeInfo EffectDyeInfo
    {
        get { return m_EffectDyeInfo; }
    }

    public override void SetItemCtrl(object ctrl, UISimpleGrid grid)
    {
        m_Ctrl = ctrl as LightEffectCheckbox;
        if (m_Checkbox != null && grid != null)
        {
            m_Checkbox.radioButtonRoot = grid.transform;
        }
    }

    public override void RefreshItem()
    {
        m_EffectDyeInfo = m_ItemUIData as CEffectDyeInfo;
        if (m_EffectDyeInfo != null && m_Icon != null)
        {
            m_Icon.LoadIcon(m_EffectDyeInfo.EffectIcon);
        }
    }

    public override void OnHideItem()
    {
        Release();
    }

    public void ResetCheckBoxState()
    {
        if (m_Checkbox != null && m_Checkbox.isChecked)
        {
            // The radio root is detached while unchecking and then restored, so the uncheck
            // applies to this box alone, outside the group.
            Transform changeTo = m_Checkbox.radioButtonRoot;
            m_Checkbox.radioButtonRoot = null;
            m_Checkbox.CheckedInstantly = false;
            m_Checkbox.radioButtonRoot = changeTo;
        }
    }

    private void OnClickItem(bool isChecked)
    {
        // Unchecks are not forwarded; only a newly checked item shows its effect.
        if (m_Ctrl != null && isChecked)
        {
            m_Ctrl.ShowDyeingEffect(m_EffectDyeInfo);
        }
    }

    private void Release()
    {
        if (m_Icon != null)
        {
            m_Icon.RelaseIcon();
        }
    }
}
