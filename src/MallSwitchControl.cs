/*
 * Manages the row of mall tabs inside a mall window: it marks the tab for the window's own UI
 * flag, shows that mall's name, and turns a tab click into opening another mall window. A switch
 * first records the target in m_NextFlag, sends the menu FSM its click event and fires the
 * registered cancel-tips callback once. Leaving the main mall only broadcasts a close message,
 * while leaving any other mall opens the target at once through OpenNextMall. The special mall is
 * gated by package type and a function switch, and the cloth-decompose shop by its event being
 * open.
 */
using System;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Tips;

public class MallSwitchControl : MonoBehaviour
{

    [Serializable]
    public class MallTypeBtn
    {
        [SerializeField]
        UICheckboxExtern m_Chk;

        [SerializeField]
        UIFlag m_UIFlag;

        public UIFlag Flag
        {
            get
            {
                return m_UIFlag;
            }
        }

        public void SetChkState(bool state)
        {
            if (null != m_Chk)
            {
                m_Chk.CheckedGradually = state;
            }
        }
    }


    [SerializeField]
    UILabel m_MallName;

    [SerializeField]
    UISprite m_LoadingSprite;

    [SerializeField]
    PlayMakerFSM m_BtnMenuFSM;

    /// <summary>
    /// Not serialized, so every instance sends this same event name to the menu FSM.
    /// </summary>
    string m_ClickMenuEvents = "OnClickBtn";

    [SerializeField]
    GameObject m_Blocking;

    [SerializeField]
    MallTypeBtn[] m_ChkArray;

    /// <summary>
    /// UI flag of the window this control sits in, set by InitMallSwitch and compared against each
    /// requested target.
    /// </summary>
    UIFlag m_UIFlag;
    UIWnd mUIWnd;

    /// <summary>
    /// Target chosen by the last SwitchSelectMall; OpenNextMall reads it, so it must be set before
    /// that call.
    /// </summary>
    LoveDance.Client.Common.UIFlag m_NextFlag;
    

    LoveDance.Client.Common.Callback m_CancelTips;

    /// <summary>
    /// Must run before any click or OpenNextMall, since those read mUIWnd and m_UIFlag; the tab
    /// whose Flag matches the window's UIID is checked and the others are cleared.
    /// </summary>
    public void InitMallSwitch(UIWnd wnd)
    {
        mUIWnd = wnd;
        m_UIFlag = wnd.UIID;
        MallTypeBtn typeBtnTemp = null;

        for (int i = 0; i < m_ChkArray.Length; i++)
        {
            typeBtnTemp = m_ChkArray[i];
            if (null != typeBtnTemp)
            {
                typeBtnTemp.SetChkState(typeBtnTemp.Flag == m_UIFlag);
            }
        }

        SetMallName();
    }

    public void LoadingAni(bool isLoading)
    {
        // The spinner and the blocking object are always toggled together.
        m_LoadingSprite.gameObject.SetActive(isLoading);
        m_Blocking.SetActive(isLoading);
    }

    public void Register(Callback cancelTip)
    {
        m_CancelTips = cancelTip;
    }

    void CancelTips()
    {
        if (null != m_CancelTips)
        {
            m_CancelTips();
            m_CancelTips = null;
        }
    }

    void SetMallName()
    {
        m_MallName.text = GetMallName();
    }
    public void OpenNextMall()
    {
        // Each target opens with the current window's PreWndID and this window's flag as the last
        // argument; the special mall goes through its gating checks instead, and a flag not listed
        // here opens nothing.
        switch(m_NextFlag)
        {
            case UIFlag.ui_mall:
                UIMgr.ShowUISync(UIFlag.ui_mall, mUIWnd.PreWndID, null, m_UIFlag);
                break;
            case UIFlag.ui_specialmall:
                SwitchToSpecialMall();
                break;
            case UIFlag.ui_dancegroupshop:
                UIMgr.ShowUISync(UIFlag.ui_dancegroupshop, mUIWnd.PreWndID, null, m_UIFlag);
                break;
            case UIFlag.ui_lanternshop:
                UIMgr.ShowUISync(UIFlag.ui_lanternshop, mUIWnd.PreWndID, null, m_UIFlag);
                break;
            case UIFlag.ui_starshow_mall:
                UIMgr.ShowUISync(UIFlag.ui_starshow_mall, mUIWnd.PreWndID, null, m_UIFlag);
                break;
            case UIFlag.ui_clothdecompose:
                UIMgr.ShowUISync(UIFlag.ui_clothdecompose, mUIWnd.PreWndID, null, m_UIFlag);
                break;
            case UIFlag.ui_selectionshop:
                UIMgr.ShowUISync(UIFlag.ui_selectionshop, mUIWnd.PreWndID, null, m_UIFlag);
                break;
        }
    }

    void OnClickMainMallBtn()
    {
        SwitchSelectMall(UIFlag.ui_mall);
    }
    void OnClickSpecialMallBtn()
    {
        // A New package type prompts to download the whole package instead of switching.
        if(LoveDance.Client.Common.CommonValue.s_PackageType == Package_Type.New)
        {
            ShowDownWholeTips();
        }
        else
        {
            SwitchSpecial();
        }
    }
    void OnClickDanceGroupMallBtn()
    {
        SwitchSelectMall(UIFlag.ui_dancegroupshop);
    }
    void OnClickLanternMallBtn()
    {
        SwitchSelectMall(UIFlag.ui_lanternshop);
    }
    void OnClickStarShowMall()
    {
        SwitchSelectMall(UIFlag.ui_starshow_mall);
    }
    void OnClickMysteriousShop()
    {
        // When the decompose event is closed, an OK tip is shown and no switch, FSM event or tip
        // cancel happens.
        if (LoveDance.Client.Logic.ClothDecompose.ClothDecomposeData.IsOpen)
        {
            SwitchSelectMall(UIFlag.ui_clothdecompose);
        }
        else
        {
            string tips = SystemTips.GetTipsContent("ClothCompose_EventNotOpen");
            LoveDance.Client.Logic.Tips.TipsBoxMgr.ShowOKTipsBox(tips, null);
        }
    }
    void OnClickSelectionShop()
    {
        SwitchSelectMall(UIFlag.ui_selectionshop);  
    }

    void SwitchSpecial()
    {
        SwitchSelectMall(UIFlag.ui_specialmall);
    }

    void SwitchSelectMall(UIFlag tempFlag)
    {
        // Requesting the mall already shown is ignored.
        if (m_UIFlag != tempFlag)
        {
            m_NextFlag = tempFlag;
            OnClickMenuBtn();
            // From the main mall the target is not opened here; only the close message goes out,
            // with m_NextFlag already set for a later OpenNextMall.
            if (m_UIFlag == UIFlag.ui_mall)
            {
                LoveDance.Client.Common.Messengers.Messenger.Broadcast("MallSwitch_CloseMainMall", LoveDance.Client.Common.Messengers.MessengerMode.DONT_REQUIRE_LISTENER);
            }
            else
            {
                OpenNextMall();
            }
        }
    }
    void SwitchToSelectMall()
    {
        OnClickMenuBtn();
    }

    void OnClickMenuBtn()
    {
        m_BtnMenuFSM.SendEvent(m_ClickMenuEvents);
        CancelTips();
    }

    void ShowDownWholeTips()
    {
        // The tip text is formatted with the package size; choosing yes calls
        // PAutoUpdateLogic.DownloadPackage, and no callback is given for the other choice.
        LoveDance.Client.Logic.Tips.TipsBoxMgr.ShowYesNoTipsBox(SystemTips.GetTipsContent("UpdateResource_DownWholeTips", System.String.Empty, LoveDance.Client.Common.CommonValue.PackageSize), PAutoUpdateLogic.DownloadPackage, null);
    }

    string GetMallName()
    {
        string className = null;

        if (m_UIFlag == UIFlag.ui_mall)
        {
            className = SystemTips.GetTipsContent("Switch_LianwuMall");
        }
        else if (m_UIFlag == UIFlag.ui_specialmall)
        {
            className = SystemTips.GetTipsContent("Switch_SpecialMall");
        }
        else if(m_UIFlag == UIFlag.ui_dancegroupshop)
        {
            className = SystemTips.GetTipsContent("Switch_DanceGroupMall");
        }
        else if (m_UIFlag == UIFlag.ui_lanternshop)
        {
            className = SystemTips.GetTipsContent("Switch_LanternMall");
        }
        else if(m_UIFlag == UIFlag.ui_clothdecompose)
        {
            className = SystemTips.GetTipsContent("Switch_DecomposeMall");
        }
        else if (m_UIFlag == UIFlag.ui_selectionshop)
        {
            className = SystemTips.GetTipsContent("Switch_SelectionMall");
        }
        else
        {
            className = SystemTips.GetTipsContent("Switch_StarShowMall");
        }

        return className;
    }

    void SwitchToSpecialMall()
    {
        // Checked again here since OpenNextMall calls this directly rather than through
        // OnClickSpecialMallBtn; after that the SpecialMall function switch must be on, otherwise
        // an OK tip says the mall is not open.
        if (LoveDance.Client.Common.CommonValue.s_PackageType == Package_Type.New)
        {
            ShowDownWholeTips();
        }
        else if (LoveDance.Client.Network.SystemSetting.SystemManager.SysMgr.GetFunctionState(LoveDance.Client.Common.FunctionSwitch.SpecialMall))
        {
            UIMgr.ShowUISync(UIFlag.ui_specialmall, mUIWnd.PreWndID, null, m_UIFlag);
        }else
        {
            string tipStr = SystemTips.GetTipsContent("SpecialMall_NotOpen");
            LoveDance.Client.Logic.Tips.TipsBoxMgr.ShowOKTipsBox(tipStr, null);
        }
    }
}
