/*
 * Shows one interaction action as a cell in an overlapped list. InitItem keeps the info object and
 * fills the view, RefreshItem fills it again, and DestroyItem releases the icon. FillData sets the
 * new mark, the child lock state and the reward count, then requests the icon asynchronously;
 * LoadIconFinish applies the loaded texture or the default one. Clicking the cell opens a
 * confirmation tip. On Yes, IsEnough compares the main player's item count with the required count
 * and either asks the controller to perform the action or offers the item through the mall cart.
 */
using UnityEngine;
using System.Collections.Generic;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Loader;
using LoveDance.Client.Common;
using LoveDance.Client.Logic;
using LoveDance.Client.Data.Amusement;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Logic.Role;

public class AmusemenInteraction_Item : OverlappedItemBase
{
    [SerializeField]
    private UILabel m_LabelNum = null;
    [SerializeField]
    private UIOverlappedContents m_OverlappedContent = null;
    [SerializeField]
    private UITexture m_TextureIcon = null;
    [SerializeField]
    private Texture2D m_TextureDefault = null;
    [SerializeField]
    private GameObject m_ObjLoading = null;
    [SerializeField]
    private GameObject m_ObjNew = null;
    [SerializeField]
    private GameObject m_ObjNormal = null;
    [SerializeField]
    private GameObject m_ObjChildLock = null;
    [SerializeField]
    private UILabel m_LockLbl = null;
    [SerializeField]
    private Color m_UnLockedColor = Color.white;
    [SerializeField]
    private Color m_LockedColor = Color.white;

    /// <summary>
    /// Set by InitItem and read by FillData, FreeResources and the click handlers; data of any
    /// other type leaves it null.
    /// </summary>
    private CAmusementInteractionInfo m_AmusementInteractionInfo = null;
    /// <summary>
    /// Supplies the child level for the lock check and receives the choose request; while it is
    /// null, child actions are shown unlocked.
    /// </summary>
    private AmusementUI_InteractionCtrl m_InteractionCtrl = null;

    /// <summary>
    /// Data that is not a CAmusementInteractionInfo clears the field and leaves the view untouched.
    /// </summary>
    public override void InitItem(object data)
    {
        m_AmusementInteractionInfo = data as CAmusementInteractionInfo;
        if(null != m_AmusementInteractionInfo)
        {
            FillData();
        }
    }

    public override void RefreshItem()
    {
        FillData();
    }

    public override void DestroyItem()
    {
        FreeResources();
    }

    public override void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid)
    {
        m_InteractionCtrl = ctrl as AmusementUI_InteractionCtrl;
    }

    /// <summary>
    /// Resets to the unlocked look first, so a reused cell does not keep lock visuals from its
    /// previous data; the lock look is applied only when the check below passes.
    /// </summary>
    private void FillData()
    {
        if(null != m_AmusementInteractionInfo)
        {
            SetObjEnable(m_ObjNew, m_AmusementInteractionInfo.m_IsNew);
            UIUtils.SetActive(m_ObjNormal, true);
            UIUtils.SetActive(m_ObjChildLock, false);
            UIUtils.SetTextureColor(m_TextureIcon, m_UnLockedColor);
            // Locked only for child actions whose required level is above the controller's child
            // level; e.g. child level 2 and required level 3 shows the lock label with 3 and tints
            // the icon with the locked color.
            if (LoveDance.Client.Common.AmusementInteractActionType.Child == m_AmusementInteractionInfo.InteractActionType 
                && null != m_InteractionCtrl &&  m_InteractionCtrl.GetChildLevel < m_AmusementInteractionInfo.m_Level)
            {
                UIUtils.SetActive(m_ObjNormal, false);
                UIUtils.SetActive(m_ObjChildLock, true);
                string c_tips = SystemTips.GetTipsContent("ChildPose_PoseLock", new object[] { m_AmusementInteractionInfo.m_Level,});
                UIUtils.LabelShow(m_LockLbl, c_tips);
                UIUtils.SetTextureColor(m_TextureIcon, m_LockedColor);
            }

            // With no reward, the count label keeps whatever text it already had.
            if (null != m_AmusementInteractionInfo.m_ItemReward)
            {
                UIUtils.LabelShow(m_LabelNum, m_AmusementInteractionInfo.m_ItemReward.Count.ToString());
            }

			// LoadIconFinish runs when loading ends and receives the icon name.
			IconLoader.LoadTextureAsync(m_AmusementInteractionInfo.m_strActionIcon, new Callback<string>(LoadIconFinish));
        }
    }

    /// <summary>
    /// Falls back to the default texture when the loader has nothing under that name.
    /// </summary>
    private void LoadIconFinish(string name)
    {
        Texture tempTex = IconLoader.GetTexture(name);
        if(null != tempTex)
        {
            SetIcon(tempTex);
        }
        else
        {
            SetIcon(m_TextureDefault);
        }

        SetObjEnable(m_ObjLoading, false);
    }

    private void SetIcon(Texture textureName)
    {
        if(null != m_TextureIcon)
        {
            m_TextureIcon.mainTexture = textureName;
        }
    }

    private void SetObjEnable(GameObject go, bool isEnable)
    {
        if(null != go)
        {
            go.SetActive(isEnable);
        }
    }

    /// <summary>
    /// The icon is switched to the default before release, so the view does not keep showing the
    /// texture being released; the same callback given to LoadTextureAsync is passed to
    /// ReleaseTexture.
    /// </summary>
    private void FreeResources()
    {
        SetIcon(m_TextureDefault);

        if(null != m_AmusementInteractionInfo && !string.IsNullOrEmpty(m_AmusementInteractionInfo.m_strActionIcon))
        {
            IconLoader.ReleaseTexture(m_AmusementInteractionInfo.m_strActionIcon, new Callback<string>(LoadIconFinish));
        }

        SetObjEnable(m_ObjLoading, false);
    }

    /// <summary>
    /// The first tip argument is null; the rest are the action name, the required count and the
    /// reward item's name. IsEnough is passed as the Yes handler.
    /// </summary>
    void OnClickItemSelf()
    {
        string c_tips = SystemTips.GetTipsContent("Amusement_NeedItemCount", new string[]{null, m_AmusementInteractionInfo.m_strName, 
            m_AmusementInteractionInfo.m_ItemReward.Count.ToString(), ItemDataMgr.GetItemName(m_AmusementInteractionInfo.m_ItemReward.ItemId)});
        TipsBoxMgr.ShowYesNoTipsBox(c_tips, IsEnough, null);
    }

    /// <summary>
    /// Counts all of the main player's items with the reward id; e.g. needing 5 with 3 owned
    /// prompts a purchase, while 5 owned sends the request. Nothing happens without a main player.
    /// </summary>
    void IsEnough()
    {
        PlayerBase tempRole = CommonLogicData.MainPlayer;
        if (null != tempRole)
        {
            uint hasCount = tempRole.RoleItem.GetAllItemTotalCount(m_AmusementInteractionInfo.m_ItemReward.ItemId);
            if (m_AmusementInteractionInfo.m_ItemReward.Count > hasCount)
            {
                TipsBoxMgr.ShowYesNoTipsBox(SystemTips.GetTipsContent("Amusement_ItemNotEnough"), DoBuy, null);
            }
            else
            {
                // The action ID is narrowed to a byte for the request.
                m_InteractionCtrl.RequestChooseInteractAction((byte)m_AmusementInteractionInfo.ID);
            }
        }
    }

    /// <summary>
    /// Opens the amusement cart with only the required item.
    /// </summary>
    void DoBuy()
    {
        List<uint> items = new List<uint>() {m_AmusementInteractionInfo.m_ItemReward.ItemId};
        CartControl.CallMallCart(CartControl.CartType.Amusement, items);
    }
}
