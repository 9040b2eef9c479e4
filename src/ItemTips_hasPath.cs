/*
 * Renders the jump-path variant of the item tip: the item name, a scrollable intro and one list
 * entry per jump target. The targets are parsed from the item's animation string, taking the text
 * after the first "j:" up to the next ";" or the end. That text is split on ",", and each piece
 * goes through GetJumpDataFromStr. List entries come from a pooled cache that is reset on every
 * refresh. Clicks travel from an entry, through OnJump, to the JumpAction set by the owning
 * window. ItemInfo, PreWnd and CloseUIArray must be set before RefreshUI.
 */
using LoveDance.Client.Data.Item;
using System;
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Data;

/// <summary>
/// 物品tip，带有引导路径
/// </summary>
public class ItemTips_hasPath : MonoBehaviour {

    public CItemInfo    ItemInfo    { get; set; }
    public UIFlag       PreWnd      { get; set; }
    public UIFlag[]     CloseUIArray{ get; set; }
    public Callback<ItemTips_jump>   JumpAction  { get; set; }

    const string JUMP_FUCTION = "j:";
    /// <summary>
    /// Must match the length of JUMP_FUCTION, because it is used to skip past that marker.
    /// </summary>
    const int FUNCTION_LENGTH = 2;

    [SerializeField]
    UILabel         m_title;
    [SerializeField]
    UILabel         m_tips;
    [SerializeField]
    GameObject      m_jumpItemTemplate;
    [SerializeField]
    UISimpleGrid    m_grid;
    [SerializeField]
    UIDraggablePanel m_dragPanelJumpPath;
    [SerializeField]
    UIDraggablePanel m_dragPanelTips;

    /// <summary>
    /// The pool is created on the first refresh and reset on later ones, so existing entries are
    /// reused rather than added again.
    /// </summary>
    DragpanelItemCache<ItemTips_jumpItem> m_ItemCache = null;
    List<ItemTips_jumpData> m_jumpDataList = null;

    void Start()
    {
        // The template is hidden so that only the entries cloned from it are visible.
        UIUtils.SetActive(m_jumpItemTemplate, false);
    }
    /// <summary>
    /// UI，tip窗口
    /// </summary>
    public void RefreshUI()
    {
        if (ItemInfo == null) { return; }
        UIUtils.LabelShow(m_title, ItemInfo.m_strName);
        if (null != m_tips)
        {
            m_tips.text = ItemInfo.m_strIntro;
            if (m_dragPanelTips != null)
            {
                m_dragPanelTips.ResetPosition();
            }
        }
        InitJumpList();
    }

    void InitJumpList()
    {
        if (m_ItemCache == null)
        {
            m_ItemCache = new DragpanelItemCache<ItemTips_jumpItem>(m_jumpItemTemplate, m_grid);
        }
        else
        {
            m_ItemCache.ResetCache();
        }
        AnalysisJumpParam();
        if (null == m_jumpDataList)
        {
            return;
        }
        for (int i = 0; i < m_jumpDataList.Count; i++)
        {
            ItemTips_jumpItem jumpItem = m_ItemCache.OccupyItem();
            if (null == jumpItem)
            {
                // If the pool returns no entry, that jump target is simply not listed.
                continue;
            }
            jumpItem.ItemInfo = ItemInfo;
            jumpItem.JumpData = m_jumpDataList[i];
            jumpItem.OnJump = new Callback<ItemTips_jumpItem>(OnJump);
            jumpItem.RefreshUI();
        }
        if (null != m_dragPanelJumpPath)
        {
            m_dragPanelJumpPath.ResetPosition();
        }
    }

    private void AnalysisJumpParam()
    {
        if (ItemInfo == null)
        {
            return;
        }
        // The list is reused and cleared first, so a previous item's targets do not remain, even
        // when the parse returns early below.
        if(null == m_jumpDataList)
            m_jumpDataList = new List<ItemTips_jumpData>();
        else
            m_jumpDataList.Clear();

        string animation = ItemInfo.m_strAnimation;
        if (string.IsNullOrEmpty(animation))
        {
            return;
        }
        int startIndex = animation.IndexOf(JUMP_FUCTION);
        if (startIndex < 0)
        {
            return;
        }
        // Example: for "abc j:1|2#5,3;9", "j:" is at 4, so startIndex becomes 6. The ";" is at 13,
        // so the substring is "1|2#5,3", which splits into "1|2#5" and "3".
        startIndex += FUNCTION_LENGTH;
        int preMoney = animation.IndexOf(";", startIndex);
        if (preMoney < 0)
        {
            preMoney = animation.Length;
        }
        animation = animation.Substring(startIndex, preMoney - startIndex);
        if (string.IsNullOrEmpty(animation))
        {
            return;
        }
        // Empty pieces, such as the one after a trailing comma, yield null and are skipped.
        string[] array = animation.Split(',');
        
        ItemTips_jumpData data = null;
        for (int i = 0; i < array.Length; i++)
        {
            data = GetJumpDataFromStr(array[i]);
            if(null == data)
            {
                continue;
            }
            m_jumpDataList.Add(data);
        }
    }

    //str: Target#ExtraData or Target|subParam#ExtraData

    ItemTips_jumpData GetJumpDataFromStr( string str )
    {
        ItemTips_jumpData data = null ;
        if(string.IsNullOrEmpty(str))
        {
            return null ;
        }
        string extraData = null ;
        // Only the text before the first "#" and the text after it are used; anything after a
        // second "#" is ignored.
        string[] subArray = str.Split('#') ;
        if(null == subArray || subArray.Length <= 0)
        {
            return null;
        }
        if(subArray.Length > 1)
        {
            extraData = subArray[1] ;
        }
        // Example: "1|2#5" gives extra data "5", target 1 (JumpToMall) and sub-parameter 2.
        string[] array = subArray[0].Split('|');
        if (null == array || array.Length <= 0)
        {
            return null;
        }

        int iJumpType = 0 ;
        if(!int.TryParse( array[0], out iJumpType ))
        {
            return null;
        }
        // Only values 1 to 9 pass; None (0) and Max (10) are rejected and logged.
        if(iJumpType <= (int)EItemTips_jump.None || iJumpType >= (int)EItemTips_jump.Max)
        {
            Debug.LogError("item tips jump error: EItemTips_jump="+iJumpType);
            return null ;
        }
        data = new ItemTips_jumpData();
        // Every parsed entry shares the same CloseUIArray array reference.
        data.m_hideWnd = CloseUIArray;
        data.m_preWnd = PreWnd;
        data.m_ExtraData = extraData;
        data.m_target = (EItemTips_jump)iJumpType;
        if(array.Length < 2)
        {
            return data ;
        }
        // A failed TryParse leaves the parameter at 0 and stops parsing, so "2|x|7" gives subParam
        // 0 and thirdParam 0.
        if(!int.TryParse( array[1], out data.m_subParam ))
        {
            return data ;
        }
        if(array.Length < 3)
        {
            return data;
        }
        if(!int.TryParse( array[2], out data.m_thirdParam ))
        {
            return data;
        }
        return data ;
    }

    void OnJump( ItemTips_jumpItem item )
    {
        // An entry whose target has no registered factory has no JumpCtrl, so clicking it does
        // nothing.
        if(null == item || null == item.JumpCtrl)
        {
            return ;
        }
        if(null != JumpAction)
        {
            JumpAction( item.JumpCtrl );
        }
    }
}
