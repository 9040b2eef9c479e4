/*
 * One row in the jump path list: it shows the data's title key, builds the jump control from that
 * data and forwards clicks to its owner.
 */
using UnityEngine;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Common;

public class ItemTips_jumpItem : DragpanelItem
{
    [SerializeField]
    UILabel m_title;

    public CItemInfo ItemInfo { get; set; }
    public ItemTips_jumpData JumpData { get; set; }
    public Callback<ItemTips_jumpItem> OnJump { get; set; }

    public ItemTips_jump    JumpCtrl { get; private set; }

    public void RefreshUI()
    {
        if (ItemInfo == null || JumpData == null)
        {
            return;
        }
        UIUtils.LabelShow(m_title, JumpData.GetTitleKey());
        // Rebuilt on every refresh; null when the target has no factory registered.
        JumpCtrl = ItemTips_jump.CreateJumpControl(JumpData);
    }

    void OnClickBtn()
    {
        // The owner ignores the click when JumpCtrl is null.
        if (OnJump != null)
        {
            OnJump(this);
        }
    }
}
