/*
 * Lists the saved dye plans in a grid with itself as item controller, applies a plan's color to
 * the dyeing checkbox and asks for confirmation before saving. After applying a color, and when
 * the save response arrives, it sends OnClick to the blocking object; the response also rebuilds
 * the grid from DyeingData.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Data.Dyeing;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Network;
using LoveDance.Client.Logic.Dyeing;
using LoveDance.Client.Logic.Tips;

using UnityEngine;

public class DyeingPlanCtrl : NetMonoBehaviour
{
    [SerializeField]
    private DraggablePanelImp m_Imp;
    [SerializeField]
    private DyeingCheckbox m_Ctrl;
    [SerializeField]
    private GameObject m_Blocking;

    void Start()
    {
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SaveDyePlanRes, OnGetSaveDyePlanRes);

        if (m_Imp != null)
        {
            m_Imp.RefreshGrid(DyeingData.DyePlanList, this);
        }
    }

    public void SetColor(Color color)
    {
        if (m_Ctrl != null)
        {
            m_Ctrl.SetColor(color);
        }
        if (m_Blocking != null)
        {
            m_Blocking.SendMessage("OnClick");
        }
    }

    public void SaveColor(uint planId)
    {
        // Only the yes branch saves; declining does nothing.
        TipsBoxControl.ShowYesNoTipsBox(SystemTips.GetTipsContent("ConfirmSavePlan"),
            () =>
            {
                if (m_Ctrl != null)
                {
                    m_Ctrl.SaveColor(planId);
                }
            },
            null);
    }

    void OnGetSaveDyePlanRes(GameMsgBase msg)
    {
        if (m_Imp != null)
        {
            m_Imp.RefreshGrid(DyeingData.DyePlanList, this);
        }
        if (m_Blocking != null)
        {
            m_Blocking.SendMessage("OnClick");
        }
    }
}
