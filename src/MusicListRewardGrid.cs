/*
 * Shows the ranking reward panel: a song-mode picker above a list of reward rows for the chosen
 * mode. Opening the panel initialises the picker with RefreshGrid as its callback, then fills the
 * rows for the current mode; each later pick calls the callback again. The picker passes itself to
 * every mode item as a MusicRewardHandle, and items use it to report a checked mode and click
 * events. Each row shows a rank or rank range next to a grid of its money, bound-money and item
 * rewards.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Network;
using LoveDance.Client.Network.MusicList;
using LoveDance.Client.Network.Music;
using System.Collections.Generic;
using LoveDance.Client.Logic.MusicList;
using UnityEngine;

#region 排行榜奖励界面

public class MusicListRewardGrid : MonoBehaviour
{
    [SerializeField]
    OverlappedGrid m_GridRankList;

    [SerializeField]
    MusicListRewardModeGrid m_ModeGrid;

    public void OnClickShow()
    {
        gameObject.SetActive(true);

        // Without a mode picker the panel becomes visible but no rows are filled.
        if (m_ModeGrid != null)
        {
            // InitData does not invoke the callback itself, so the explicit call that follows
            // fills the rows.
            m_ModeGrid.InitData(RefreshGrid);
            RefreshGrid(m_ModeGrid.CurSongMode);
        }
    }

    public void RefreshGrid(SongMode mode)
    {
        if (m_GridRankList != null)
            m_GridRankList.RefreshGrid<MusicListReward>(MusicListData.GetRewardList(mode));
    }

    void OnClickClose()
    {
        gameObject.SetActive(false);
    }
}

#region 模式挑选对象
public class MusicListRewardModeGrid : MonoBehaviour, MusicRewardHandle
{
    [SerializeField]
    UIPanel m_DragPanel;

    /// <summary>
    /// Clip range for the full m_VisibleMaxNum rows. AdJustPanel always starts from it, so repeated
    /// calls do not build on each other.
    /// </summary>
    [SerializeField]
    Vector4 m_SrcClipRange = Vector4.zero;

    [SerializeField]
    DraggablePanelImp m_ModePanel;

    [SerializeField]
    UISimpleGrid m_SimpleGrid;

    [SerializeField]
    Transform m_ItemParent;

    [SerializeField]
    UILabel m_SelectedMode;

    [SerializeField]
    PlayMakerFSM m_Fsm;

    [SerializeField]
    string m_FsmEventName = "OnClick";

    [SerializeField]
    int m_VisibleMaxNum = 3;

    [SerializeField]
    GameObject m_Background;

    [SerializeField]
    float m_ExtraHeight = 0f;

    /// <summary>
    /// Reset to MusicListData.DefaultMode by InitData and changed by OnSelectOption.
    /// </summary>
    SongMode m_CurSongMode;

    Callback<SongMode> m_Callback;

    #region MusicRewardHandle 接口
    public SongMode CurSongMode
    {
        get { return m_CurSongMode; }
    }

    public Transform Transform
    {
        // Handed to each item as its checkbox's radio-button root, grouping all mode checkboxes
        // under this parent.
        get { return m_ItemParent; }
    }

    public void OnSelectOption(SongMode mode)
    {
        m_CurSongMode = mode;
        UIUtils.LabelShow(m_SelectedMode, SystemTips.GetTipsContent(CommonFunc.GetModeTips(mode)));
        // When opened from MusicListRewardGrid the callback is its RefreshGrid, which reloads the
        // reward rows for the new mode.
        if (null != m_Callback)
            m_Callback(mode);
    }

    public void SendOptionEvent()
    {
        if (m_Fsm != null)
            m_Fsm.SendEvent(m_FsmEventName);

    }

    #endregion

    public void InitData(Callback<SongMode> callback)
    {
        m_CurSongMode = MusicListData.DefaultMode;
        m_Callback = callback;
        UIUtils.LabelShow(m_SelectedMode, SystemTips.GetTipsContent(CommonFunc.GetModeTips(m_CurSongMode)));

        if (null != m_ModePanel)
        {
            List<SongMode> showInfos = MusicListData.GetMusicRewardModes();
            // At most m_VisibleMaxNum modes are visible at once; fewer modes shrink the panel to
            // fit.
            int visibleNum = Mathf.Min(m_VisibleMaxNum, showInfos.Count);

            AdJustPanel(visibleNum);
            m_ModePanel.RefreshGrid(showInfos, this);
        }
    }

    void AdJustPanel(int visibleNum)
    {
        if (m_DragPanel != null && m_SimpleGrid != null)
        {
            Vector4 clipRange = m_SrcClipRange;

            float cellHeight = Mathf.Abs(m_SimpleGrid.CellHeight);
            // Example: m_VisibleMaxNum 3, 2 modes and cell height 40 lower the clip centre by 0.5
            // * 1 * 40 = 20 and set the clip height to 80. The background then gets a y scale of
            // 80 plus m_ExtraHeight.
            clipRange.y = m_SrcClipRange.y - 0.5f * (m_VisibleMaxNum - visibleNum) * cellHeight; // 除以2是适应CenterOnChild
            clipRange.w = visibleNum * cellHeight;

            m_DragPanel.clipRange = clipRange;

            Vector3 oldScale = m_Background.transform.localScale;
            oldScale.y = visibleNum * cellHeight + m_ExtraHeight;
            m_Background.transform.localScale = oldScale;
        }
    }
}

public class MusicListRewardModeItem : DragablePanelItemBase
{
    [SerializeField]
    UILabel m_ModeName;

    [SerializeField]
    UICheckboxExtern m_Checkbox;

    Callback<SongMode> m_SelectAct;

    Callback m_ClickAct;

    SongMode m_SelectedMode;

    public override void RefreshItem()
    {
        // The item data is unboxed as a byte and converted to SongMode, the same conversion
        // OnSelectOption uses.
        SongMode mode = (SongMode)((byte)m_ItemUIData);

        UIUtils.LabelShow(m_ModeName, SystemTips.GetTipsContent(CommonFunc.GetModeTips(mode)));

        if (m_Checkbox != null)
        {
            // m_SelectedMode is the mode captured in SetItemCtrl, so the check reflects the
            // selection at the moment the control was attached.
            bool isDefault = m_SelectedMode == mode;
            m_Checkbox.CheckedInstantly = isDefault;
        }
    }

    public override void SetItemCtrl(System.Object ctrl, UISimpleGrid grid)
    {
        // ctrl is expected to implement MusicRewardHandle. The item keeps delegates to its
        // OnSelectOption and SendOptionEvent.
        MusicRewardHandle handle = ctrl as MusicRewardHandle;

        m_SelectAct = handle.OnSelectOption;
        m_ClickAct = handle.SendOptionEvent;
        if (m_Checkbox != null)
            m_Checkbox.radioButtonRoot = handle.Transform;
        m_SelectedMode = handle.CurSongMode;
    }

    void OnSelectOption(bool isChecked)
    {
        // Only a checked event forwards the mode, so unchecking an option reports nothing.
        if (isChecked && m_SelectAct != null)
            m_SelectAct((SongMode)((byte)m_ItemUIData));
    }

    void OnClickOption()
    {
        if (m_ClickAct != null)
            m_ClickAct();
    }
}

#endregion 模式挑选对象

#region 排行榜单个奖励对象
public class MusicListRowRewardItem : OverlappedItemBase
{
    [SerializeField]
    UISprite m_SprRank;

    [SerializeField]
    UILabel m_LblRank;

    [SerializeField]
    OverlappedGrid m_RowGrid;

    MusicListReward m_Reward;

    List<System.Object> m_RewardDataList;

    public override void InitItem(System.Object data)
    {
        // Data that is not a MusicListReward leaves m_Reward null, and RefreshItem then logs an
        // error.
        m_Reward = data as MusicListReward;
        RefreshItem();
    }

    public override void RefreshItem()
    {
        if (m_Reward != null)
        {
            SetIndex(m_Reward.mFromRank, m_Reward.mRank);
            RefreshItemList(m_Reward);
        }
        else
        {
            UnityEngine.Debug.LogError("MusicListRowRewardItem.RefreshItem m_Info can not be null");
        }
    }

    public override void DestroyItem()
    {
        
    }

    public override void SetOverlappedItemCtrl(System.Object ctrl, UISimpleGrid grid)
    {
        
    }

    void RefreshItemList(MusicListReward reward)
    {
        if (reward != null)
        {
            // The list is reused and cleared, so after each refresh it holds only this reward's
            // entries.
            if (m_RewardDataList == null)
            {
                m_RewardDataList = new List<object>();
            }
            else
            {
                m_RewardDataList.Clear();
            }

            // Money and bound money become numerical entries only when positive and are cast to
            // int. Listed items follow in their original order, skipping null ones and any with a
            // count of 0 or less.
            if (reward.mMoney > 0)
            {
                INumericalInfo info = new NumericalInfoImpl(ItemNumerical_Type.Money, (int)reward.mMoney);
                m_RewardDataList.Add(info);
            }

            if (reward.mBindMoney > 0)
            {
                INumericalInfo info = new NumericalInfoImpl(ItemNumerical_Type.MBCoin, (int)reward.mBindMoney);
                m_RewardDataList.Add(info);
            }

            IItemBriefInfo itemInfo = null;
            List<RewardItemElem> items = reward.mRewards;
            if (items != null)
            {
                for (int i = 0; i < items.Count; i++)
                {
                    itemInfo = items[i];
                    if (itemInfo != null && itemInfo.Count > 0)
                    {
                        m_RewardDataList.Add(itemInfo);
                    }
                }
            }

            m_RowGrid.RefreshGrid(m_RewardDataList);
        }
    }

    void SetIndex(uint formIndex, uint toIndex)
    {
        // A single rank prefers an atlas sprite named "mxxc_" plus the rank; rank 1, for example,
        // looks for "mxxc_1". If the sprite widget, its atlas or that entry is missing, the rank
        // number is shown as a label instead.
        if (formIndex == toIndex)
        {
            string spriteName = "mxxc_" + toIndex;
            //防止图片不存在
            if (m_SprRank == null ||
                m_SprRank.atlas == null ||
                m_SprRank.atlas.GetSprite(spriteName) == null)
            {
                spriteName = null;
            }

            if (string.IsNullOrEmpty(spriteName))
            {
                spriteName = formIndex.ToString();
                SetIndexLabel(spriteName);
                SetIndexSprite(null);
            }
            else
            {
                SetIndexLabel(null);
                SetIndexSprite(spriteName);
            }
        }
        else
        {
            // A range such as 4 to 10 is shown as text from the "All_From_To" tip with both ranks
            // as arguments, and the sprite is hidden.
            SetIndexLabel(SystemTips.GetTipsContent("All_From_To", new string[]
            {
                null,
                formIndex.ToString(),
                toIndex.ToString()
            }));
            SetIndexSprite(null);
        }
    }

    void SetIndexSprite(string sprName)
    {
        if (m_SprRank != null)
        {
            // A null or empty name hides the sprite, which is how SetIndex clears it.
            if (string.IsNullOrEmpty(sprName))
            {
                m_SprRank.gameObject.SetActive(false);
            }
            else
            {
                m_SprRank.gameObject.SetActive(true);
                m_SprRank.spriteName = sprName;
            }
        }
    }

    void SetIndexLabel(string content)
    {
        if (m_LblRank != null)
        {
            // Likewise, null or empty text hides the label.
            if (string.IsNullOrEmpty(content))
            {
                m_LblRank.gameObject.SetActive(false);
            }
            else
            {
                m_LblRank.gameObject.SetActive(true);
                m_LblRank.text = content;
            }
        }
    }
}
#endregion
#endregion
