/*
 * One pooled group row of an optional reward box. SetRewardLevItem clears the row's checkbox
 * controller, applies the group's choose limit and builds the row's items. The item list is
 * sorted, and each item is drawn from one of two item pools depending on whether it spans several
 * goods, registered with the controller and laid out left to right, wrapping at maxWidth.
 * Controller events come back as a toast on overflow, a count label and a full-state report to the
 * box, while preview clicks and choice changes from items are passed up to the box.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.Prefab;
using LoveDance.Client.Network;
using LoveDance.Client.Network.OptionalBox;
using System.Collections.Generic;
using UnityEngine;

public class OptionalRewardUI_Group : CacheItemBase
{
    /// <summary>
    /// Widest a line may reach, measured from offset.x; a value of 0 or less turns wrapping off.
    /// </summary>
    public float maxWidth = 720;
    /// <summary>
    /// Horizontal space per goods item; an item with ItemCount n takes n times this width.
    /// </summary>
    public float width = 120;
    /// <summary>
    /// Vertical drop applied on each wrap.
    /// </summary>
    public float height = 140;
    public Vector3 offset = Vector3.zero;

    [SerializeField]
    private GameObject[] m_PrefabArr;
    [SerializeField]
    private Transform m_Parent;
    [SerializeField]
    private GlobUI_CheckBoxCtrl m_CheckBoxCtrl;
    [SerializeField]
    private UILabel m_CountLabel;

    private ItemCache<OptionalRewardUI_Item>[] m_ItemCacheArr;
    private OptionalRewardUI_Box m_Control;
    private int m_GroupID;

    public GlobUI_CheckBoxCtrl CheckBoxCtrl { get { return m_CheckBoxCtrl; } }

    /// <summary>
    /// Start runs once per component, so the row's per-use state is reset in SetRewardLevItem when
    /// the cache reuses it.
    /// </summary>
    void Start()
    {
        m_CheckBoxCtrl.onOverflow += ToastChooseOver;
        m_CheckBoxCtrl.onFullStateChange += OnFullStateChange;
        m_CheckBoxCtrl.onCountChange += RefreshCount;
    }

    public void SetRewardLevItem(OptionalRewardGroup info, OptionalRewardUI_Box control, Transform checkboxRoot)
    {
        if (info == null)
        {
            Debug.Log("Set Reward Lev Item Error: info is null");
            return;
        }


        if (m_CheckBoxCtrl != null)
        {
            // Drops the checkboxes registered by this row's previous use before new items are
            // registered.
            m_CheckBoxCtrl.UnRegistAllCheckBox();
        }
        m_GroupID = info.groupID;
        m_Control = control;

        if (m_CheckBoxCtrl != null)
        {
            m_CheckBoxCtrl.SetChooseLimit(info.chooseLimit);
        }

        InitOptionalRewardGroup(info.rewardItemList, control, checkboxRoot);
    }

    public void OnClickPreview(CItemInfo info)
    {
        if (m_Control != null)
        {
            m_Control.OnClickPreview(info);
        }
    }

    public void RefreshChooseIndex(uint index, bool state)
    {
        if (m_Control != null)
        {
            m_Control.RefreshChooseIndex(index, state);
        }
    }

    private void ToastChooseOver(int chooseLimit)
    {
        DynamicPrefabMgr.Instance.ToastTips.ShowToast(SystemTips.GetTipsContent("OptionalReward_ChooseOver", chooseLimit));
    }

    private void OnFullStateChange(bool isFull)
    {
        if (m_Control != null)
        {
            m_Control.RefreshGroupChoose(m_GroupID, isFull);
        }
    }

    private void RefreshCount(int count, int chooseLimit)
    {
        // The "full" text is chosen once the count reaches the limit.
        string key = count < chooseLimit ? "OptionalReward_ChooseCount" : "OptionalReward_ChooseCountFull";
        UIUtils.LabelShow(m_CountLabel, key, count, chooseLimit);
    }

    private void InitOptionalRewardGroup(List<OptionalRewardItem> rewardItemList, OptionalRewardUI_Box boxControl, Transform checkboxRoot)
    {
        m_Control = boxControl;

        // Pools are created lazily, one per template; on reuse they are released instead, so items
        // from the previous group go back to their pools.
        if (m_ItemCacheArr == null)
        {
            m_ItemCacheArr = new ItemCache<OptionalRewardUI_Item>[m_PrefabArr != null ? m_PrefabArr.Length : 0];
            for (int i = 0; i < m_ItemCacheArr.Length; i++)
            {
                if (m_PrefabArr[i] == null)
                {
                    Debug.LogError("OptionalRewardUI_Group.InitOptionalRewardGroup m_ItemCacheArr[" + i + "] can not be null");
                    continue;
                }
                m_ItemCacheArr[i] = new ItemCache<OptionalRewardUI_Item>(m_PrefabArr[i], m_Parent);
            }
        }
        else
        {            
            for (int i = 0; i < m_ItemCacheArr.Length; i++)
            {
                if(m_ItemCacheArr[i] == null)
                {
                    continue;
                }

                m_ItemCacheArr[i].ResetCache();
            }
        }


        OptionalRewardItem rewardItem = null;
        ItemCache<OptionalRewardUI_Item> cache = null;
        OptionalRewardUI_Item cachedItem = null;
        UICheckbox checkbox = null;

        int preItemCount = 0;
        Vector3 posOffset = this.offset;

        if (rewardItemList != null)
        {
            // Sorts the caller's list in place: larger ItemCount first, then ascending
            // chooseIndex.
            rewardItemList.Sort((a, b) => 
            {
                if(b.ItemCount.CompareTo(a.ItemCount) != 0)
                {
                    return b.ItemCount.CompareTo(a.ItemCount);
                }
                return a.chooseIndex.CompareTo(b.chooseIndex);
            });
        }


        for (int i = 0, count = rewardItemList != null ? rewardItemList.Count : 0; i < count; i++)
        {
            rewardItem = rewardItemList[i];
            if (rewardItem == null)
            { continue; }
            

            // Multi-goods items come from the first pool and single ones from the second, so
            // m_PrefabArr needs at least two entries.
            if(rewardItem.ItemCount > 1)
            {
                cache = m_ItemCacheArr[0];
            }
            else
            {
                cache = m_ItemCacheArr[1];
            }

            if(cache == null)
            { continue; }

            cachedItem = cache.OccupyItem();

            if(cachedItem == null)
            { continue; }

            cachedItem.SetRewardLevItem(rewardItem, this, checkboxRoot);
            checkbox = cachedItem.CheckBox;

            // Items lacking a checkbox or controller are neither registered nor positioned.
            if(checkbox == null || m_CheckBoxCtrl == null)
            { continue; }

            m_CheckBoxCtrl.RegistCheckBox(checkbox);
            // Advances by the previous item's width, so each item starts where the last one ended.
            posOffset += Vector3.right * preItemCount * width;
            preItemCount = rewardItem.ItemCount;

            // Example: width 120, maxWidth 720, offset 0 and counts 3, 2, 2. The first two items
            // land at x 0 and 360; the third would start at 600 and end at 840, so it wraps to x 0
            // one height lower.
            if(maxWidth > 0 && posOffset.x +  preItemCount * width > maxWidth + offset.x)
            {
                posOffset.x = offset.x;
                posOffset.y -= height;
            }

            UIUtils.SetLocalPersition(cachedItem.gameObject, posOffset);
        }
    }
}
