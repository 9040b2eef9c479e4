/*
 * Shows an action picker aimed at one target guest. InitUIView opens it on the recommended
 * category, the category buttons refill the grid through FillData, and RequestChooseInteractAction
 * checks the target and sends the choice to the server. The chosen target and action id are kept
 * after the panel hides, so the main controller can read them when server replies come in. Opening
 * and hiding the panel keep AmusementData.UIViewType in step with whether it is visible.
 */
using UnityEngine;
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Amusement;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Logic.Amusement;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.Prefab;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network;
using System;
using LoveDance.Client.Logic.Child;
using LoveDance.Client.Network.Amusement;
using LoveDance.Client.Logic.CoupleCloth;
using LoveDance.Client.Data;

public class AmusementUI_InteractionCtrl : MonoBehaviour
{
    [SerializeField]
    private OverlappedGrid m_OverlappedGrid;
    //动作显示类型grid
    [SerializeField]
    private UIOverlappedGrid m_UIOverlappedGrid;
    [SerializeField]
    private UICheckboxExtern m_CheckBoxReCommond;//推荐默认选中
    //动作长度超出时进行拖拽，展示
    [SerializeField]
    private UIDraggablePanel m_DraggablePanel;
    [SerializeField]
    private BtnClickBtnDIC m_ClickBtnDic;
    [SerializeField]
    private Transform m_TRans;

    




    /// <summary>
    /// Set by InitUIView and kept after hiding, because later server replies read it through
    /// AmusementPlayerInstance.
    /// </summary>
    private AmusementPlayer m_AmusementPlayer;
    /// <summary>
    /// Stored on every pick, even when the checks stop the request from being sent.
    /// </summary>
    private byte m_nActionID;
    /// <summary>
    /// The category currently listed. The child tab uses it to re-check the previous button when it
    /// refuses to open.
    /// </summary>
    private AmusementInteractActionType m_CurType;
    /// <summary>
    /// 宝宝等级
    /// </summary>
    #region 公共属性
    public ushort GetChildLevel
    {
        get
        {
            ushort m_nChildLevel = 0;
            if (LoveDance.Client.Logic.Child.ChildData.CurBringOutChildAttr != null)
            {
                m_nChildLevel = LoveDance.Client.Logic.Child.ChildData.CurBringOutChildAttr.ChildLevel;
            }
            return m_nChildLevel;
        }
    }
    #endregion
    #region 内部使用属性
    public AmusementPlayer AmusementPlayerInstance
    {
        get
        {
            return m_AmusementPlayer;
        }
    }
    public byte ActionID
    {
        get
        {
            return m_nActionID;
        }
    }
    #endregion

    /// <summary>
    /// Each opening resets the scroll position, checks the recommend tab without delay and lists
    /// the recommended actions.
    /// </summary>
    public void InitUIView(AmusementPlayer amusementPlayer)
    {
        this.gameObject.SetActive(true);
        m_AmusementPlayer = amusementPlayer;
        if (m_DraggablePanel != null)
        {
            m_DraggablePanel.ResetPosition();
        }
        m_CheckBoxReCommond.CheckedInstantly = true;
        FillData(AmusementInteractActionType.Recommend);
        AmusementData.UIViewType = EUIViewType.AmusementInteract;
    }

    /// <summary>
    /// 这里说明请求动作，当动作请求回应成功后，再本地提示倒计时
    /// </summary>
    public void RequestChooseInteractAction(byte actionId)
    {
        m_nActionID = actionId;
        if (m_AmusementPlayer != null)
        {

            if (m_AmusementPlayer.IsBusy() || AmusementData.m_IsPickUping)//对方交互中
            {
                DynamicPrefabMgr.Instance.ToastTips.ShowToastMulti(SystemTips.GetTipsContent("Amusement_OtherBusyness"));
            }
            else
            {
                PlayerBase signNode = CommonLogicData.MainPlayer;
                Vector3 signPos = new Vector3(m_AmusementPlayer.m_fPosX, m_AmusementPlayer.m_fPosY, m_AmusementPlayer.m_fPosZ);
                // Example: a target 5 units away fails this check, while one 3.5 units away is
                // sent to the server.
                if (Vector3.Distance(signNode.cachedTransform.position, signPos) > 4f)
                { 
                    DynamicPrefabMgr.Instance.ToastTips.ShowToastMulti(SystemTips.GetTipsContent("Amusement_OutDistance"));
                }
                else
                {
                    AmusementMsgSender.SendChooseInteractActionReq(m_AmusementPlayer.m_RoleId, actionId);
                }
            }
        }
        HideUIView();
    }
    //隐藏界面
    private void HideUIView()
    {
        AmusementData.UIViewType = EUIViewType.None;
        this.gameObject.SetActive(false);
    }

    #region 内部调用
    /// <summary>
    /// Recommended actions come from runtime AmusementData. Every other category is read from the
    /// static table by type. A null list leaves the grid as it was, but m_CurType still changes.
    /// </summary>
    private void FillData(AmusementInteractActionType type)
    {
        m_CurType = type;
        List<CAmusementInteractionInfo> amusementInteractionInfos = null;

        if (type == AmusementInteractActionType.Recommend)
        {
            amusementInteractionInfos = AmusementData.InteractActionList;
        }
        else
        {
            amusementInteractionInfos = StaticData.AmusementMgr.GetAmusementInteractInfoListByType(type);
        }

        if (amusementInteractionInfos != null)
        {            
            m_OverlappedGrid.RefreshGrid(amusementInteractionInfos, this, null);
        }
    }

    #endregion
    #region 事件处理
    //点击黑边隐藏
    private void OnClickBlocking()
    {
        HideUIView();
    }
    //交互建议
    private void OnClickSuggestBtn()
    {
        FillData(AmusementInteractActionType.Recommend);
    }
    //交互亲密
    private void OnClickGoodBtn()
    {
        FillData(AmusementInteractActionType.Intimate);
    }
    //交普通
    private void OnClickFriendBtn()
    {
        FillData(AmusementInteractActionType.Friend);
    }
    //交互搞笑
    private void OnClickFunnyBtn()
    {
        FillData(AmusementInteractActionType.Funny);
    }
    //交互宝宝
    private void OnClickChildBtn(bool isCheck)
    {
        if (!LoveDance.Client.Network.SystemSetting.SystemManager.SysMgr.GetFunctionState(FunctionSwitch.Child) ||
            !LoveDance.Client.Network.SystemSetting.SystemManager.SysMgr.GetFunctionState(FunctionSwitch.ChildGrowUp))
        {
            if (isCheck)
            {
                TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("ChildUse_Not_Open"), null);
                if (m_ClickBtnDic != null)
                {
                    UICheckboxExtern uiBtnChild = m_ClickBtnDic[AmusementInteractActionType.Child];
                    uiBtnChild.radioButtonRoot = null;
                    uiBtnChild.CheckedWithoutSendMsg = false;
                    uiBtnChild.needActiveEffectColor = false;
                    uiBtnChild.radioButtonRoot = m_TRans;

                    UICheckboxExtern uiBtnCurType = m_ClickBtnDic[m_CurType];
                    uiBtnCurType.CheckedWithoutSendMsg = true;
                }
            }
        }
        else
        {
            FillData(AmusementInteractActionType.Child);
        }
    }
    #endregion

    #region CustomDefine
    /// <summary>
    /// 按钮枚举-按钮键值对
    /// </summary>
    [Serializable]
    private class BtnClickBtnKVP : SerializableKVP<AmusementInteractActionType, UICheckboxExtern> { }

    /// <summary>
    /// 按钮枚举-按钮字典
    /// </summary>
    [Serializable]
    private class BtnClickBtnDIC : SerializableDictionary<AmusementInteractActionType, UICheckboxExtern, BtnClickBtnKVP> { }
    #endregion
}
