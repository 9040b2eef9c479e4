/*
 * Shows the discount gift pack list and reacts to two server replies. Start registers one handler
 * for the gift pack configuration reply, which rebuilds the grid. It registers another for the
 * purchase success reply, which opens the reward window for the pack that GiftPackItem.RequestBuy
 * stored in GiftPackData.m_CurGiftPackInfo and then clears that field.
 */
using UnityEngine;
using System.Collections.Generic;
using LoveDance.Client.Network.GiftPack;
using LoveDance.Client.Logic.GiftPack;
using LoveDance.Client.Network;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Reward;
using LoveDance.Client.Data.Tips;

public class GiftPackControl : NetMonoBehaviour,IUpdatePageHandler {
    [SerializeField]
    OverlappedGrid m_GiftPackGrid;

	// Use this for initialization
	void Start () {
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetDiscountGiftConfigResult, OnGetGiftPackInfo);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_OpenDiscountGiftSuc, OnOpenDiscountGiftSuc);
	}

    void Init() {
        if (m_GiftPackGrid != null) {
            List<MsgGiftPackInfo> tmpGiftPackInfoList = GiftPackData.m_GiftPackInfoList;
            List<MsgGiftPackInfo> zeroList = new List<MsgGiftPackInfo>();//w4 nums == 0
            // tmpGiftPackInfoList is the same list object as GiftPackData.m_GiftPackInfoList, so
            // the loop reorders the shared data in place. Packs with Num 0 move to the end and
            // keep their relative order: A(2), B(0), C(1) becomes A, C, B.
            zeroList = GiftPackData.m_GiftPackInfoList.FindAll(info => { return info.Num == 0; });
            for (int i = 0; i < zeroList.Count; i++) {
                tmpGiftPackInfoList.Remove(zeroList[i]);
                tmpGiftPackInfoList.Add(zeroList[i]);
            }
            m_GiftPackGrid.RefreshGrid(tmpGiftPackInfoList, this, this);
        }
    }

    private void OnGetGiftPackInfo(GameMsgBase msg) {
        Init();
    }

    private void OnOpenDiscountGiftSuc(GameMsgBase msg) {
        MsgGiftPackInfo info = GiftPackData.m_CurGiftPackInfo;
        RewardWithVipWndParam tmpData = CommonFunc.GetShowRewardData(info.m_RewardList);
        tmpData.m_strContent = SystemTips.GetTipsContent("GiftPack_OpenSuc", new object[] { info.strName });
        tmpData.m_nGetRewardFrom = 26;
        UIMgr.ShowUISync(UIFlag.ui_rewardwithvip, tmpData);
        Debug.Log("购买特惠礼包成功");
        GiftPackData.m_CurGiftPackInfo = null;
    }

    public void OnUpdatePage(int curPage, int totalPage) { 
    }
}
