/*
 * One selectable reward choice inside a group row, made of goods slots plus a checkbox. Setting it
 * fills the slots from the reward list and sends their preview clicks to the group. It also
 * forwards checkbox state changes, tagged with this choice's index, through the group to the box.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Network.OptionalBox;
using System.Collections.Generic;
using UnityEngine;

public class OptionalRewardUI_Item : CacheItemBase
{
    [SerializeField]
    private UICheckbox m_CheckBox;
    [SerializeField]
    private GlobUI_GoodsItemEx[] m_GlobItemArr;
    [SerializeField]
    private uint m_ChooseIndex;

    private OptionalRewardUI_Group m_Control;

    public UICheckbox CheckBox { get { return m_CheckBox; } }

    public void SetRewardLevItem(OptionalRewardItem info, OptionalRewardUI_Group control, Transform checkboxRoot)
    {
        if(info == null)
        {
            Debug.Log("Set Reward Lev Item Error: info is null");
            return;
        }         

        m_Control = control; 
        // Index reported with every state change of this choice's checkbox.
        m_ChooseIndex = info.chooseIndex; 
        InitOptionalRewardItem(info.rewardList, control, checkboxRoot); 
    }


    private void InitOptionalRewardItem(List<object> itemList, OptionalRewardUI_Group control, Transform checkboxRoot)
    {
        // Unsubscribing before the refill and subscribing after it keeps a single handler when a
        // pooled item is set up again.
        UnRegistCheckBox();
        object rewardItem = null;
        GlobUI_GoodsItemEx globItem = null;
        for (int i = 0, count = itemList != null ? itemList.Count : 0; i < count; i++)
        {
            rewardItem = itemList[i];

            if (m_GlobItemArr == null || m_GlobItemArr.Length <= i)//不合理配置，则不显示
            { continue; }

            globItem = m_GlobItemArr[i];

            if(globItem == null || rewardItem == null)
            { continue; }

            globItem.InitGlobItem(rewardItem);
            // Each slot receives the shared checkbox root passed down from the box.
            globItem.SetRadioButtonRoot(checkboxRoot);

            if(control == null)
            { continue; }//实际的相应由control控制

            globItem.SetPreviewHandler(control.OnClickPreview);
        }
        RegistCheckBox();
    }


    private void RefreshChooseIndex(bool state)
    {
        if(m_Control != null)
        {
            // Passes this choice's index so the manager can add or remove it.
            m_Control.RefreshChooseIndex(m_ChooseIndex, state);
        }
    }


    private void RegistCheckBox()
    {
        if (m_CheckBox != null)
        {
            m_CheckBox.onStateChange += RefreshChooseIndex;
        }
    }


    private void UnRegistCheckBox()
    {
        if (m_CheckBox != null)
        {
            m_CheckBox.onStateChange -= RefreshChooseIndex;
        }
    }
}
