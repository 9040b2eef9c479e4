/*
 * Displays one item in a star-level bag grid: its goods icon with count, a row of star sprites for
 * its star level, and an intro tooltip. InitItem stores the item data, redraws the cell, then
 * fills the tooltip text on the side chosen from the cell index. Clicks either toggle the tooltip
 * or pass this cell to the controller set by SetOverlappedItemCtrl.
 */
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.StarLevel;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Item;
using LoveDance.Client.Network.StarLevel;
using UnityEngine;

public class StarLevelBagItem :OverlappedItemBase
{
    [SerializeField]
    private GlobUI_GoodsItem m_Item;
    [SerializeField]
    private UISprite[] m_StarSpriteArr;
    [SerializeField]
    private ItemTips_ViewCtrl m_TipsViewCtrl;
    private CItemBase m_ItemBase;
    private StarLevelBagCtrl m_Ctrl;
    private bool m_bShowRightTips;
    
    public CItemBase CurItemBase {
        get {
            return m_ItemBase;
        }
    }    
    
    public override void OnShow(){
        base.OnShow();
    }
    
    public override void RefreshItem (){
        //刷新道具信息
        if (m_ItemBase == null)
        {
            // A cleared cell keeps whatever it last displayed.
            return;
        }
        if (m_Item!=null && m_ItemBase.m_ItemInfo!=null)
        {                       
            m_Item.InitGlobItem(m_ItemBase.ItemInfo.m_nType, (uint)m_ItemBase.Count, m_ItemBase.m_nMatune);           
            ItemStarLevelInfo item = StarLevelData.GetStarLevelInfoByID(m_ItemBase.ItemType);
            // Items with no star-level entry show the sprites for level 0.
            int starLevel = item != null ? item.m_StarLevel : 0;
            string [] arrName = LoveDance.Client.Data.StaticData.StarLevelMgr.GetShowStarSpriteNameArr(starLevel);
            // The name array must hold at least as many entries as there are star sprites.
            for (int i=0;i< m_StarSpriteArr.Length;i++)
            {
                m_StarSpriteArr[i].spriteName = arrName[i];
                m_StarSpriteArr[i].transform.localScale = new Vector3(20, 20, 0);
            }
            // Redrawing closes any tooltip left open from earlier data.
            m_TipsViewCtrl.HideTips();
        }
    }

    public override void InitItem(object data)
    {
        m_ItemBase = data as CItemBase;
        RefreshItem();
        RefrshItemTips();
    }

    public override void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid)
    {
        m_Ctrl = ctrl as StarLevelBagCtrl;
    }
    
    private void RefrshItemTips()
    {
        string strText = null;
        // Indexes 0, 5, 10 and so on open the tooltip on the right; every other index opens it on
        // the left.
        bool bShowRightTips = (CurIndex % 5 == 0) ? true : false;
        if (m_ItemBase != null && m_ItemBase.ItemInfo != null)
        {
            // Without item info the tooltip text stays null.
            strText = m_ItemBase.ItemInfo.m_strIntro;
        }
        if (m_TipsViewCtrl != null)
        {
            if (bShowRightTips)
            {
                m_TipsViewCtrl.SetRightTips(strText);
            }
            else
            {
                m_TipsViewCtrl.SetLeftTips(strText);
            }
        }
        else
        {
            Debug.LogError("ItemBag_Item RefrshItemTips,m_TipsViewCtrl can not be null.");
        }
    }

    private void OnClickDetail()
    {
        m_TipsViewCtrl.ShowTips();
        
    }

    private void OnClickHideTips()
    {
        m_TipsViewCtrl.HideTips();
    }

    public override void OnHideItem(){}
    
    public override void DestroyItem()
    { }
    
    public void ClearItemData()
    {
        // Only the data reference is dropped; the sprites keep their current look until the next
        // InitItem.
        m_ItemBase = null; 
    }

    void OnClickItem()
    {
        if (m_Ctrl != null)
        {
           // The controller gets the whole cell and can read the clicked item through CurItemBase.
           m_Ctrl.ClickItemRes(this);
        }
    }
}
