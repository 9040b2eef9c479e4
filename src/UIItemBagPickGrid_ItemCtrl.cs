/*
 * Tracks the clothes being tried on as one item type per cloth slot, and keeps the list's worn
 * marks in step. A click fits the item and refreshes every UI_ItemBagPickItem under this object at
 * once. It then tells each ItemBagPickOtherBase under the parent UIItemBagPickGrid.
 * RefreshPickGrid instead merges a whole set of slots and refreshes one item per frame, so it must
 * run as a coroutine before onFinish fires.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Network.Item;

/// <summary>
/// 道具库选取界面的道具列表：点中的服饰穿到试穿中的部位上
/// </summary>
public class UIItemBagPickGrid_ItemCtrl : MonoBehaviour
{
    /// <summary>
    /// 试穿中的服饰：每个部位一件
    /// </summary>
    public class ClothFitting
    {
        private Dictionary<ItemCloth_Type, uint> m_CurrentFittingCloths = new Dictionary<ItemCloth_Type, uint>();

        public Dictionary<ItemCloth_Type, uint> CurrentFittingCloths
        {
            get { return m_CurrentFittingCloths; }
        }

        /// <summary>
        /// 这件服饰正穿在它的部位上
        /// </summary>
        public bool IsCurrentFittingEquip(CItemInfo itemInfo)
        {
            uint itemType = 0;
            // Looks up the item's slot and compares the stored type; a slot never fitted gives
            // false.
            return m_CurrentFittingCloths.TryGetValue((ItemCloth_Type)itemInfo.GetClothPos(), out itemType)
                && itemType == itemInfo.m_nType;
        }

        /// <summary>
        /// 穿上这件服饰，换下同一部位原来的那件
        /// </summary>
        public void Fit(CItemInfo itemInfo)
        {
            // Non-cloth items are ignored, though OnClickItem still refreshes and notifies
            // afterwards.
            if (itemInfo.IsCloth())
            {
                m_CurrentFittingCloths[(ItemCloth_Type)itemInfo.GetClothPos()] = itemInfo.m_nType;
            }
        }
    }

    private ClothFitting m_Fitting = new ClothFitting();

    public ClothFitting Fitting
    {
        get { return m_Fitting; }
    }

    /// <summary>
    /// 点中道具：试穿它，列表里的道具重新标出哪些穿着，选取界面中打开者的面板得到通知
    /// </summary>
    public void OnClickItem(CItemBase itemBase)
    {
        m_Fitting.Fit(itemBase.ItemInfo);
        ResetShow();
        UIItemBagPickGrid main = GetComponentInParent<UIItemBagPickGrid>();
        if (main != null)
        {
            foreach (ItemBagPickOtherBase other in main.GetComponentsInChildren<ItemBagPickOtherBase>())
            {
                other.OnSelectItem();
            }
        }
    }

    /// <summary>
    /// 列表里的道具按试穿中的服饰重新标出哪些穿着
    /// </summary>
    public void ResetShow()
    {
        foreach (UI_ItemBagPickItem item in GetComponentsInChildren<UI_ItemBagPickItem>())
        {
            item.RefreshItem();
        }
    }

    /// <summary>
    /// 换上一套服饰（部位到服饰ID，0为该部位不穿）：列表里的道具一帧一件重新标出，都标完后回调
    /// </summary>
    public IEnumerator RefreshPickGrid(Dictionary<ItemCloth_Type, uint> cloths, Callback onFinish)
    {
        foreach (KeyValuePair<ItemCloth_Type, uint> kv in cloths)
        {
            // Slots missing from cloths keep their fitted item; a value of 0 is stored as is
            // rather than clearing the slot.
            m_Fitting.CurrentFittingCloths[kv.Key] = kv.Value;
        }
        foreach (UI_ItemBagPickItem item in GetComponentsInChildren<UI_ItemBagPickItem>())
        {
            item.RefreshItem();
            // Spreads the refresh over frames; the item array is fixed when the loop starts.
            yield return null;
        }
        if (onFinish != null)
        {
            onFinish();
        }
    }
}
