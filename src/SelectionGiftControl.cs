/*
 * Runs a window for presenting a gift to one ranked player. OnShowWnd takes the target's name and
 * role id and a special flag from the window's extra data, fills the gift grid from static gift
 * data and ticks a checkbox in it. Picking a gift calls OnCheckGift, which rebuilds the count grid
 * from that gift's count list, and picking a count calls OnCheckCount, which updates the totals.
 * Presenting compares the heart cost with the hearts the player owns, then either confirms and
 * sends a present request or offers to buy the shortfall through the mall cart. Server replies are
 * routed to the handlers that Start registers.
 */
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Selection;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.Loading;
using LoveDance.Client.Logic.Selection;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Selection;
using LoveDance.Client.Network.Mall;

public class SelectionGiftControl : UIWnd
{
#pragma warning disable 649
    [SerializeField]
    DraggablePanelImp m_GiftImp;
    [SerializeField]
    DraggablePanelImp m_CountImp;
    [SerializeField]
    UILabel m_SingleHeartLabel;
    [SerializeField]
    UILabel m_TotalHeartLabel;
    [SerializeField]
    UILabel m_SingleMindLabel;
    [SerializeField]
    UILabel m_TotalMindLabel;
    [SerializeField]
    UILabel m_OwnerHeartLabel;
    [SerializeField]
    Transform m_ItemArea;
    [SerializeField]
    Transform m_CountArea;
    [SerializeField]
    UILabel m_PlayerNameLabel;
#pragma warning restore 649

    /// <summary>
    /// Count chosen in the count grid. It is multiplied by the chosen gift's per-unit heart and
    /// mind costs for the totals and the confirm text.
    /// </summary>
    int m_CurCount;
    string m_CurPlayerName = string.Empty;
    /// <summary>
    /// Stays 0 when the extra data carries no ranking info, and is then sent as the target role id.
    /// </summary>
    uint m_CurPlayerRoleId;
    bool m_IsSpecial;
    SelectionGiftInfo m_CurGiftInfo;

    public override UIFlag UIID { get { return UIFlag.ui_selectiongift; } }

    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);
        // If ExData is not a PresentInfo, the target and special flag from the previous showing
        // are kept and only Init runs.
        PresentInfo  info = wndData.ExData as PresentInfo;

        if (info != null)
        {
            if (info.RankingInfo != null)
            {
                m_CurPlayerName = info.RankingInfo.Name;
                m_CurPlayerRoleId = info.RankingInfo.RoleId;
            }
            else
            {
                m_CurPlayerName = string.Empty;
                m_CurPlayerRoleId = 0;
            }

            m_IsSpecial = info.IsSpecial;
        }
        Init();
    }
    void Init()
    {
        if (m_GiftImp != null)
        {
            List<SelectionGiftInfo> datalist = StaticData.SelectionGiftMgr.SelectionGiftList;
            m_GiftImp.RefreshGrid(datalist, this);
            // Ticking the first checkbox found in the gift grid gives the window a starting gift.
            // m_CurGiftInfo stays null until a gift item reports a check.
            UICheckbox check = m_GiftImp.GetComponentInChildren<UICheckbox>();
            check.isChecked = true;
        }
        UIUtils.LabelShow(m_PlayerNameLabel, m_CurPlayerName);
        UIUtils.SetLocalPersition(m_ItemArea, new Vector3(-280, 65.0f, 0.0f));

        UIUtils.LabelShow(m_OwnerHeartLabel, SelectionData.OwnHeartCount);
    }

    void Start()
    {
        // Handlers are added in Start, so replies are handled only once this component has
        // started.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_Selection_PresentRes, OnGetPresentRes);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_MALL_BUYRESULT, OnBuyResult);
    }

    public void OnCheckGift(SelectionGiftInfo info)
    {
        m_CurGiftInfo = info;
        if (m_CountImp != null)
        {
            m_CountImp.RefreshGrid(info.m_CountList, this);
            UICheckboxExtern extern1 = m_CountImp.GetComponentInChildren<UICheckboxExtern>();
            Transform root = extern1.radioButtonRoot;
            // The radio root is detached while the first count entry is forced off, then restored
            // before it is forced on. This makes the rebuilt grid start with a fresh check on its
            // first entry.
            extern1.radioButtonRoot = null;
            extern1.CheckedInstantly = false;
            extern1.radioButtonRoot = root;
            extern1.CheckedInstantly = true;
        }
        UIUtils.SetLocalPersition(m_CountArea, new Vector3(-265, -160.0f, 0.0f));
        UIUtils.LabelShow(m_SingleHeartLabel, info.m_HeartCount);
        UIUtils.LabelShow(m_SingleMindLabel, info.m_MindCount);

    }

    public void OnCheckCount(int count)
    {
        m_CurCount = count;
        // Totals are per-unit costs times the count. For example, a count of 5 of a gift costing 2
        // hearts and 3 minds shows 10 and 15.
        UIUtils.LabelShow(m_TotalHeartLabel, m_CurCount * m_CurGiftInfo.m_HeartCount);
        UIUtils.LabelShow(m_TotalMindLabel, m_CurCount * m_CurGiftInfo.m_MindCount);
    }

    public override void OnHideWnd()
    {
        base.OnHideWnd();
    }
    void OnClickPresent()
    {
        int need_cnt = m_CurGiftInfo.m_HeartCount * m_CurCount;
        // Presenting goes ahead only when the owned hearts cover the full cost. Otherwise the user
        // is offered a purchase.
        if (need_cnt <= SelectionData.OwnHeartCount)
        {
            PresentGift();
        }
        else
        {
            Dictionary<uint, uint> dir = new Dictionary<uint,uint>();
            // The shortfall is capped at 999. For example, needing 20 with 5 owned offers 15, and
            // needing 1500 with 0 owned offers 999.
            uint diff = (uint)(need_cnt - SelectionData.OwnHeartCount);
            if (diff > 999)
                diff = 999;
            // The dictionary maps item id to quantity. It is handed to WhetherBuyItem as the tip
            // box argument when the user says yes.
            dir[CommonDef.SELECTION_BIXIN_ID] = diff;
            TipsBoxControl.ShowYesNoTipsBox(SystemTips.GetTipsContent("SelectionBuyHeartConfirm"), WhetherBuyItem, dir, null, null);
        }
    }

    void WhetherBuyItem(object obj)
    {
        Dictionary<uint, uint> code = obj as Dictionary<uint, uint>;
        CartControl.CallMallCart(CartControl.CartType.UsePropsInfo, code);
    }

    void PresentGift()
    {
        // On yes, SendPresentGiftMsg sends the request. The text shows the total hearts, target
        // name, gift name and count.
        TipsBoxControl.ShowYesNoTipsBox(SystemTips.GetTipsContent("SelectionGiftPresentConfirm", 
            m_CurGiftInfo.m_HeartCount * m_CurCount,m_CurPlayerName,m_CurGiftInfo.m_GiftName,m_CurCount),SendPresentGiftMsg,null);
    }

    /// <summary>
    /// Finds the position of m_CurCount in the gift's count list. It returns 0 when the list is
    /// null or the count is not in it, so the first count's index is sent then.
    /// </summary>
    int GetCurIndex()
    {
        int index = 0;
        List<int> dlist = m_CurGiftInfo.m_CountList;
        for (int i = 0; i < (dlist == null ? 0 : dlist.Count); ++i)
        {
            if (dlist[i] == m_CurCount)
            {
                index = i;
                break;
            }
        }

        return index;
    }

    void SendPresentGiftMsg()
    {
        // The server gets the chosen count as an index into the gift's count list, cast to ushort,
        // not as the count itself.
        NetworkMgr.SendMsg(new GameMsg_C2S_Selection_Present()
        {
            m_nRoleID = m_CurPlayerRoleId,
            m_nGiftID = m_CurGiftInfo.m_GiftID,
            m_nIndex = (ushort)GetCurIndex(),
            m_nbSpecial = m_IsSpecial
        });
    }

    void OnGetPresentRes(GameMsgBase msg)
    {
        GameMsg_S2C_Selection_PresentRes response = msg as GameMsg_S2C_Selection_PresentRes;
        // A nonzero error code picks a tip keyed by that code. The window closes after every
        // reply, whether it succeeded or not.
        if (response.m_nError != 0)
        {
            TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("Selection_Present_" + response.m_nError));
        }

        UIMgr.CloseUI(this);
    }

    void OnClickbuyHeart()
    {
        Dictionary<uint, uint> code = new Dictionary<uint, uint>();
        code[CommonDef.SELECTION_BIXIN_ID] = 1;
        // Opens the mall cart with one heart item, independent of any gift selection.
        CartControl.CallMallCart(CartControl.CartType.UsePropsInfo, code);
    }

    void OnBuyResult(GameMsgBase msg)
    {
        GameMsg_S2C_MallMallBuyResult result = msg as GameMsg_S2C_MallMallBuyResult;
        // Any successful mall purchase reshows the owned heart count from SelectionData.
        if (result != null && result.nResult == 0)
        {
            UIUtils.LabelShow(m_OwnerHeartLabel, SelectionData.OwnHeartCount);
        }
    }

    void OnClickClose()
    {
        UIMgr.CloseUI(this);
    }
}
