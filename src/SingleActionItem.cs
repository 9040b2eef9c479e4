/*
 * One grid cell in the single-action pose list. SetOverlappedItemCtrl links it to its
 * SingleActionList and takes the grid and handler from it. InitItem then stores a PoseInfo and
 * draws the lock state, icon and new marker. A child pose is locked by comparing the brought-out
 * child's level with the pose's Count; other poses use PoseData.IsUnlockPos. Clicking an unlocked
 * pose passes it to the handler, while clicking a locked one explains the unlock rule or, for item
 * unlocks, runs the confirm, item check, unlock or purchase prompts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Loader;
using LoveDance.Client.Data.Pose;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Logic.Pose;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.Child;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Logic;


public class SingleActionItem : OverlappedItemBase
{
    #region UI控件
    //单人动作编号
    [SerializeField]
    private UILabel m_LblNum;
    //儿童Lv
    [SerializeField]
    private UILabel m_ChildLevel;
    //锁定UI节点
    [SerializeField]
    private GameObject m_Lock;
    //儿童锁定UI
    [SerializeField]
    private GameObject m_ChildLock;
    //列表内容
    [SerializeField]
    private UIOverlappedContents m_OverlappedContent;
    //动作贴图
    [SerializeField]
    private UITexture m_TexIcon;
    //默认图标
    [SerializeField]
    private Texture2D m_TexDefault;
    //等待界面
    [SerializeField]
    private GameObject m_GoLoading;
    /// <summary>
    /// Pairs an unlock type with a marker object; Show activates the object only when its type
    /// matches, so across m_UnlockSpriteArr just the matching markers stay on.
    /// </summary>
    [Serializable]
    private class PoseUnlockGo
    {
        [SerializeField]
        private PoseUnlockType m_Type;
        [SerializeField]
        private GameObject m_Go;
        public void Show(PoseUnlockType type)
        {
            if (m_Go!=null)
            {
                m_Go.SetActive(type == m_Type);
            }
        }
    }
    [SerializeField]
    private PoseUnlockGo[] m_UnlockSpriteArr;
    //是否第一次开启
    [SerializeField]
    private GameObject m_GoNew;
    #endregion
    /// <summary>
    /// Icon tint when the pose is usable, with m_LockedColor used otherwise; both default to white,
    /// so they look the same until set in the inspector.
    /// </summary>
    [SerializeField]
    private Color m_UnLockedColor = Color.white;
    [SerializeField]
    private Color m_LockedColor = Color.white;
    #region 内部变量
    private ISingleActionHandler m_Handler = null;
    //当前单人动作信息
    private PoseInfo m_PoseInfo = null;
    private PoseUnLockInfoBase m_PoseUnlockInfo = null;
    //贴图名称
    private string m_TexName = null;
    /// <summary>
    /// Set by SetOverlappedItemCtrl and read for the child level in InitItem; while it is null,
    /// every child pose shows as locked.
    /// </summary>
    private SingleActionList list;
    #endregion

    private void OnActionClickEvent()
    {
        if (m_PoseInfo != null)
        {
            if (PoseData.IsUnlockPos(m_PoseInfo))
            {
                // Without a handler the click does nothing, and the new mark is not cleared
                // either.
                if (m_Handler != null)
                {
                    m_Handler.OnPoseSingleAction(m_PoseInfo);
                    PoseData.RemoveFromNewList(m_PoseInfo.PoseId);
                    RefreshNew(false);
                }
            }
            else
            {
                HandleLockPose();
            }
        }
    }

    /// <summary>
    /// Only star-show-level and item unlocks react to a click; other unlock types give no feedback.
    /// </summary>
    private void HandleLockPose()
    {
        if (m_PoseUnlockInfo != null)
        {
            switch (m_PoseUnlockInfo.UnlockType)
            {
                case PoseUnlockType.StarShowLevel:
                    TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("Pose_Fail_Lock_StarShowLevel"));
                    break;
                case PoseUnlockType.Item:
                    HandleItemUnlockPose();
                    break;
                default:
                    break;
            }
        }
    }

    private void HandleItemUnlockPose()
    {
        PoseUnlockByItem poseUnlockItem = m_PoseUnlockInfo as PoseUnlockByItem;
        if (poseUnlockItem != null)
        {
            List<CItemReward> itemList = poseUnlockItem.RequireItemList;
            if (itemList != null)
            {
                // Asks whether to spend the listed items; OnConfirmUnlockPoseByItem runs on Yes.
                TipsBoxMgr.ShowYesNoTipsBox(SystemTips.GetTipsContent("Pose_Unlock_Item", null, GetItemsTips<CItemReward>(itemList)), OnConfirmUnlockPoseByItem);
            }
        }
    }

    /// <summary>
    /// For each entry whose name resolves, builds count, unit word and item name, then joins the
    /// entries with the separator tip. For example, A×2 and B×1 give 2, unit, A, separator, 1,
    /// unit, B. Returns null for a null or empty list, or when no name resolves.
    /// </summary>
    private string GetItemsTips<T>(List<T> itemList) where T : IItemBriefInfo
    {
        if (itemList != null && itemList.Count > 0)
        {
            List<string> itemTipsList = new List<string>();
            IItemBriefInfo item = null;
            string itemName = null;
            for (int i = 0; i < itemList.Count; i++)
            {
                item = itemList[i];
                if (item != null)
                {
                    itemName = ItemDataMgr.GetItemName(item.ItemId);
                    if (!string.IsNullOrEmpty(itemName))
                    {
                        itemTipsList.Add(item.Count + SystemTips.GetTipsContent("ItemBag_Unit") + itemName);
                    }
                }
            }
            if (itemTipsList.Count > 0)
            {
                return string.Join(SystemTips.GetTipsContent("All_DunHao"), itemTipsList.ToArray());
            }
        }
        return null;
    }

    private void OnConfirmUnlockPoseByItem()
    {
        PoseUnlockByItem poseUnlockItem = m_PoseUnlockInfo as PoseUnlockByItem;
        if (poseUnlockItem != null)
        {
            List<CItemReward> itemList = poseUnlockItem.RequireItemList;
            if (itemList != null)
            {
                // When CommonLogic reports the items sufficient, the unlock request is sent;
                // otherwise a second prompt lists the item names and offers OnConfirmBuyItem.
                if (CommonLogic.CheckItemCountEnough<CItemReward>(itemList))
                {
                    if (m_PoseInfo != null)
                    {
                        PoseData.SendUnlockPose(m_PoseInfo.PoseId);
                    }
                }
                else
                {
                    string itemNameListStr = string.Join(SystemTips.GetTipsContent("All_Comma"), ItemDataMgr.GetItemsNameList<CItemReward>(itemList));
                    TipsBoxMgr.ShowYesNoTipsBox(SystemTips.GetTipsContent("Pose_UnlockFail_Item", null, itemNameListStr), OnConfirmBuyItem);
                }
            }
        }
    }

    private void OnConfirmBuyItem()
    {
        PoseUnlockByItem poseUnlockItem = m_PoseUnlockInfo as PoseUnlockByItem;
        if (poseUnlockItem != null)
        {
            // Opens the mall cart with the unlock's item ids so the required items can be bought.
            CartControl.CallMallCart(CartControl.CartType.Item, poseUnlockItem.ItemIdList);
        }
    }
    #region OverlappedItemBase
    /// <summary>
    /// SingleActionList调用SetOverlappedItemCtrl传递参数为单人舞列表内容窗体
    /// </summary>
    public override void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid)
    {
        GlobalFunc.SetFont(gameObject);
        // The handler is copied only here, so InitActionList must have run on the list before
        // items are bound, or m_Handler stays null and clicks on unlocked poses do nothing.
        list = ctrl as SingleActionList;
        if (list != null)
        {
            m_OverlappedContent.Grid = list.Grid;
            m_Handler = list.SingleActionHandler;
        }
        else
        {
            Debug.LogError("SingleActionItem.SetOverlappedItemCtrl list can not be null");
        }
    }

    /// <summary>
    /// SingleActionList调用InitItem传递参数为主角单人动作列表对象值
    /// </summary>
    public override void InitItem(object data)
    {
        PoseInfo poseInfo = data as PoseInfo;
        if (poseInfo != null)
        {
            m_PoseInfo = poseInfo;
            m_PoseUnlockInfo = poseInfo.UnlockInfo;
            // Shares the drawing path with RefreshItem, which redraws from the stored pose without
            // new data.
            InitItem();
        }
    }

    /// <summary>
    /// 刷新动作项
    /// </summary>
    public override void RefreshItem()
    {
        InitItem();
    }

    /// <summary>
    /// 销毁
    /// </summary>
    public override void DestroyItem()
    {
        FreeResourcesByItem();
    }
    #endregion

    #region private
    private void InitItem()
    {
        if (m_PoseInfo != null)
        {
            bool isChildPose = m_PoseInfo.IsChildPose;            
            bool isUnlockPose = PoseData.IsUnlockPos(m_PoseInfo);
            bool isOwnedPose = false;
            // Child poses skip the normal lock: m_Lock is hidden and ownership comes from the
            // child level. For example, a child at level 3 owns poses whose Count is 3 or less.
            if (isChildPose)//儿童动作
            {
                UIUtils.SetActive(m_Lock, false);
                if (list != null)
                {
                    isOwnedPose = list.GetChildLevel >= m_PoseInfo.Count ? true : false;
                }
                UIUtils.SetActive(m_ChildLock, !isOwnedPose);
                if (!isOwnedPose)
                {
                    UIUtils.LabelShow(m_ChildLevel, "ChildPose_PoseLock", m_PoseInfo.Count);
                }
                if (m_TexIcon != null)
                {
                    m_TexIcon.color = (isOwnedPose ? m_UnLockedColor : m_LockedColor);
                }
            }
            else
            {
                UIUtils.SetActive(m_Lock, !isUnlockPose);
                UIUtils.SetActive(m_ChildLock, false);
                if (!isUnlockPose)
                {
                    // For an ordinary locked pose, the number label shows Count and the marker
                    // matching the unlock type is switched on.
                    UIUtils.LabelShow<uint>(m_LblNum, m_PoseInfo.Count);
                    ShowUnlock(m_PoseInfo.UnlockType);
                }
                if (m_TexIcon != null)
                {
                    m_TexIcon.color = (isUnlockPose ? m_UnLockedColor : m_LockedColor);
                }
            }            
            m_TexName = m_PoseInfo.StrIcon;
            // The name is stored before loading so FreeResourcesByItem can release it with the
            // same callback; LoadIconFinish sets the icon when loading completes.
            IconLoader.LoadTextureAsync(m_TexName,LoadIconFinish);
            RefreshNew(PoseData.IsNew(m_PoseInfo.PoseId));
        }
    }

    private void FreeResourcesByItem()
    {
        // Puts the default icon back first, so the UITexture no longer refers to the texture being
        // released.
        SetIcon(m_TexDefault);
        if (!string.IsNullOrEmpty(m_TexName))
        {
            IconLoader.ReleaseTexture(m_TexName, LoadIconFinish);
        }
        m_TexName = null;
        EnableLoadingTexture(false);
    }

    private void LoadIconFinish(string name)
    {
        // Falls back to m_TexDefault when no texture is found for the name, and hides the loading
        // object in either case.
        Texture tex = IconLoader.GetTexture(name);
        if (tex != null)
        {
            SetIcon(tex);
        }
        else
        {
            SetIcon(m_TexDefault);
        }
        EnableLoadingTexture(false);
    }

    private void EnableLoadingTexture(bool isEnable)
    {
        if (m_GoLoading != null)
        {
            m_GoLoading.SetActive(isEnable);
        }
    }

    private void SetIcon(Texture spName)
    {
        if (m_TexIcon != null)
        {
            m_TexIcon.mainTexture = spName;
        }
    }

    private void ShowUnlock(PoseUnlockType type)
    {
        if (m_UnlockSpriteArr != null)
        {
            PoseUnlockGo poseUnlockGo = null;
            for (int i = 0; i < m_UnlockSpriteArr.Length; i++)
            {
                poseUnlockGo = m_UnlockSpriteArr[i];
                if (poseUnlockGo != null)
                {
                    // Each entry decides for itself, so entries with a different type are hidden.
                    poseUnlockGo.Show(type);
                }
            }
        }
    }

    private void RefreshNew(bool isShow)
    {
        if (m_GoNew != null)
        {
            m_GoNew.SetActive(isShow);
        }
    }
    #endregion
}
