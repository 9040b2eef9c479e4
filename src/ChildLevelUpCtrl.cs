/*
 * Shows a comparison window after a child levels up, setting the stats of the level just left
 * beside those of the level now reached. OnShowWnd takes an IChildUpData from the window data, and
 * RefreshChildGrowUp looks up the level config for the child's current level and for the level
 * below it. It then shows the child's name and the new level's Action text, and builds one
 * LabelLineData row for each callback registered in Awake. The rows go to the draggable grid, and
 * the level number itself goes to a separate ChildLevelUpItem. Each row carries both configs and
 * one callback, so each side of a row is formatted the same way.
 */
using System;
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Child;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.Child;
using UnityEngine;

public class ChildLevelUpCtrl : UIWnd
{
    [SerializeField]
    private UILabel m_SpecialPrivilegesLabel;

    [SerializeField]
    private UILabel m_ChildNameLabel;

    [SerializeField]
    private ChildLevelUpItem m_Level;

    [SerializeField]
    private DraggablePanelImp m_ImpReward;

    /// <summary>
    /// Set on show and cleared on hide. It is null when the window data is missing or its ExData is
    /// not an IChildUpData, and then nothing is refreshed.
    /// </summary>
    private IChildUpData m_ChildAttr;

    // Callback methods to get string of value from ChildLevelConfig.
    private List<CallbackReturn<string, ChildLevelConfig>> m_CbList;

    public override UIFlag UIID
    {
        get
        {
            return UIFlag.ui_childlevelup;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        // The order of these Add calls fixes both the row order and each row's tips key: index 0
        // (fatigue) reads "Child_LevelUp_Label_0" and index 1 (eat times) reads
        // "Child_LevelUp_Label_1". Any callback added here needs a matching tips entry.
        m_CbList = new List<CallbackReturn<string, ChildLevelConfig>>();
        m_CbList.Add(GetFatigueValue);
        m_CbList.Add(GetEatTimes);
    }

    // LoveDance.Client.Data.Child.ChildLevelConfig.ChildLevel
    private string GetChildLevel(ChildLevelConfig config)
    {
        // This callback is not in m_CbList; it feeds only the m_Level item. A null config gives an
        // empty string, so a missing level shows as blank.
        return config == null ? string.Empty : config.ChildLevel.ToString();
    }

    // LoveDance.Client.Data.Child.ChildLevelConfig.FatigueValue
    private string GetFatigueValue(ChildLevelConfig config)
    {
        return config == null ? string.Empty : config.FatigueValue.ToString();
    }

    // LoveDance.Client.Data.Child.ChildLevelConfig.TitaiAddtion
    private string GetTitaiAddtion(ChildLevelConfig config)
    {
        // Appends a percent sign, so a value of 15 is shown as "15%".
        return config.TitaiAddtion.ToString() + "%";
    }

    // LoveDance.Client.Data.Child.ChildLevelConfig.EatTimes
    private string GetEatTimes(ChildLevelConfig config)
    {
        return config == null ? string.Empty : config.EatTimes.ToString();
    }

    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);

        // The as-cast yields null for data of any other type instead of throwing.
        m_ChildAttr = wndData == null ? null : (wndData.ExData as IChildUpData);
        InitChildAttr();
    }

    public override void OnHideWnd()
    {
        base.OnHideWnd();

        // Clearing here keeps a later show without valid data from redrawing the previous child.
        m_ChildAttr = null;
    }

    // User has just used item which increase child attribute.
    // All content under the LabelUIDatas should refreshed by that change.
    private void InitChildAttr()
    {
        if (m_ChildAttr != null)
        {
            RefreshChildGrowUp(m_ChildAttr);    
        }

    }

    private void RefreshChildGrowUp(IChildUpData childAttr)
    {
        if (childAttr == null)
        {
            return;
        }
        
        
        // Both values start from the current level, which already counts the level-up, so only the
        // "before" level is lowered. For example, level 3 compares the configs for levels 2 and 3.
        // In C#'s default unchecked context, a level of 0 would wrap to 65535.
        ushort beforeEatLevel = childAttr.ChildLevel;
        ushort afterEatLevel  = childAttr.ChildLevel;

		beforeEatLevel -= 1; // Before eat, the level will less one.
		  
        UIUtils.LabelShow(m_ChildNameLabel, ChildData.GetNameByID(childAttr.ChildID));
 

        // Either config may be null; each row then passes null to its callback, which shows an
        // empty value for it.
        ChildLevelConfig beforeEatChildLevelConfig   = StaticData.ChildDataMgr.GetConfigByLevel(beforeEatLevel);
        ChildLevelConfig afterEatgrowUpChildLevelConfig = StaticData.ChildDataMgr.GetConfigByLevel(afterEatLevel);

        // One variable is reused as scratch for every grid row and then for the level item.
        LabelLineData labelLineData = null;
        if (afterEatgrowUpChildLevelConfig!=null) {
              UIUtils.LabelShow(m_SpecialPrivilegesLabel, afterEatgrowUpChildLevelConfig.Action);
        }
        else {
           // This only logs an error and does not return. The rows are still built, with a null
           // right-hand config that the callbacks turn into empty strings.
           Debug.LogError("growUpChildLevelConfig can not be null,please check Child.bytes and ServerChild.bytes");
        }

        List<LabelLineData> labelUidatas = new List<LabelLineData>();
        // A null list gives zero rows, and the grid is then refreshed empty.
        for (int i = 0, maxNum = m_CbList != null ? m_CbList.Count : 0; i < maxNum; i++)
        {
            labelLineData = new LabelLineData();
            labelLineData.m_LeftConfig = beforeEatChildLevelConfig;
            labelLineData.m_RightConfig = afterEatgrowUpChildLevelConfig;
            labelLineData.m_GetStringCb = m_CbList[i];
            labelLineData.m_StrName = SystemTips.GetTipsContent("Child_LevelUp_Label_" + i.ToString());
            labelUidatas.Add(labelLineData);
        }

        if (m_ImpReward != null)
        {
            // The grid receives the whole freshly built list on each show.
            m_ImpReward.RefreshGrid(labelUidatas,null);    
        }
		

        if (m_Level != null)
		{
			// A new instance is needed here, because reusing the last grid row's object would
			// change that row's data.
			labelLineData = new LabelLineData();
            labelLineData.m_LeftConfig = beforeEatChildLevelConfig;
            labelLineData.m_RightConfig = afterEatgrowUpChildLevelConfig;
			labelLineData.m_GetStringCb = GetChildLevel;
			m_Level.InitItem(labelLineData);
			// Runs after InitItem has been handed this row, which RefreshItem reads back through
			// m_ItemUIData.
			m_Level.RefreshItem();
        }
    }

    // Close tips of child grow up.
    private void OnClickClose()
    {
        UIMgr.CloseUI(this);
    }
}
