/*
 * Shows the proprietary activity from AllActivityData.m_proprietaryDataInfo and handles its claim
 * button. When m_bIsCharge is set, the button shows the charge text and is enabled only while
 * m_bHasReward is false, and a click requests the reward through the center control. Otherwise the
 * button shows the free text, and a click opens the charge URL through Application.OpenURL.
 */
using UnityEngine;
using LoveDance.Client.Network;
using LoveDance.Client.Logic.Activity;
using LoveDance.Client.Common;
using LoveDance.Client.Network.Activity;
using LoveDance.Client.Data.Tips;

public class ActivityUI_ProprietaryControl : MonoBehaviour
{
    [SerializeField]
    ActivityCenterUI_Control m_control;

    [SerializeField]
    UILabel m_activeTitle;
    [SerializeField]
    UILabel m_activeTitleContent;
    [SerializeField]
    UILabel m_getRewardBtn;
    [SerializeField]
    RewardUI_RewardList m_rewardList;
    [SerializeField]
    UIImageButton m_ImageBtn;

    public Vector3 m_OriginPos = Vector3.zero;

    //变量设置
    public void InitActivityInfo()
    {
        if (AllActivityData.m_proprietaryDataInfo == null)
        {
            Debug.Log("Init Activity Info Error: info is null");
            return;
        }

        m_activeTitle.text = AllActivityData.m_proprietaryDataInfo.m_Title;
        m_activeTitleContent.text = AllActivityData.m_proprietaryDataInfo.m_Content;

        if (AllActivityData.m_proprietaryDataInfo.m_bIsCharge)
        {
            m_getRewardBtn.text = SystemTips.GetTipsContent("Activity_Charge");
            // The enabled state is set only on this branch; on the other branch the button keeps
            // whatever state it already had.
            ResetImageBtnState();
        }
        else
        {
            m_getRewardBtn.text = SystemTips.GetTipsContent("Activity_Free");
        }

        InitRewardItemList(AllActivityData.m_proprietaryDataInfo.m_Rewards, (int)AllActivityData.m_proprietaryDataInfo.m_nMoney);
    }

    //点击“领取”
    public void ClickGetReward()
    {
        // This relies on m_proprietaryDataInfo being set, since it is not checked here.
        if (AllActivityData.m_proprietaryDataInfo.m_bIsCharge)
        {
            m_control.RequestGetProprietaryReward();
        }
        else
        {
            //非会员跳转至充值界面
            Application.OpenURL(CommonDef.s_DownloadChargeURL);
        }
    }

    //奖励物品的显示
    private void InitRewardItemList(System.Collections.Generic.List<RewardItemElem> rewardList, int nMoney)
    {
         m_rewardList.InitItemList(rewardList, nMoney);
    }

    //更改领取按钮的状态
    public void ResetImageBtnState()
    {
        m_ImageBtn.isEnabled = !AllActivityData.m_proprietaryDataInfo.m_bHasReward;
    }
}
