/*
 * Grid row for one dye plan: it shows the plan id after a fixed prefix, enables the use button
 * only for usable plans, and forwards use and save clicks with its plan id to the DyeingPlanCtrl
 * given as controller.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Data.Dyeing;
using LoveDance.Client.Logic.Dyeing;
using LoveDance.Client.Logic.Guide;

using UnityEngine;

public class DyeingPlanItem : DragablePanelItemBase
{
    [SerializeField]
    private UILabel m_PlanLbl;
    [SerializeField]
    private UIImageButton m_UseBtn;

    private DyeingPlanCtrl m_Ctrl;
    private uint m_PlanId;

    public override void RefreshItem()
    {
        // The item data is expected to be a DyeingPlanInfo; the id read here is kept for the click
        // handlers.
        DyeingPlanInfo planInfo = m_ItemUIData as DyeingPlanInfo;
        m_PlanId = planInfo.PlanId;

        UIUtils.SetButtonEnable(m_UseBtn, planInfo.IsUseable);

        UIUtils.LabelShow(m_PlanLbl, "方案" + planInfo.PlanId);
    }

    public override void SetItemCtrl(object ctrl, UISimpleGrid grid)
    {
        m_Ctrl = ctrl as DyeingPlanCtrl;
    }

    void OnClickUse()
    {
        Color color = DyeingData.GetColorByPlanId(m_PlanId);
        if (m_Ctrl != null)
        {
            m_Ctrl.SetColor(color);
        }
    }

    void OnClickSave()
    {
        if (m_Ctrl != null)
        {
            m_Ctrl.SaveColor(m_PlanId);
        }
    }
}
