/*
 * Builds the row of dots under the carousel from AllActivityData's hot activity list and lights
 * the dot that matches a given picture index.
 */
using UnityEngine;
using LoveDance.Client.Logic.Activity;

//图片下点点列表
public class ActivityUI_PictureSpotList : MonoBehaviour
{
    [SerializeField]
    ActivityControl                                     m_Control;
    [SerializeField]
    UISimpleGrid                                        m_SpotGrid;
    [SerializeField]
    GameObject                                          m_Preb;
    DragpanelItemCache<ActivityUI_PictureSpotItem>      m_ItemCache;

    //初始化热门活动的点点
    public void InitPicSpotList()
    {
        if (m_ItemCache == null)
        {
            m_ItemCache = new DragpanelItemCache<ActivityUI_PictureSpotItem>(m_Preb, m_SpotGrid);
        }
        m_ItemCache.ResetCache();

        // Indexes are assigned from last to first, so with 3 activities the cells occupied in
        // order get indexes 2, 1 and 0.
        for( int i = AllActivityData.m_HotActList.Count - 1 ; i >= 0 ; i -- )
        {
            ActivityUI_PictureSpotItem spotItem = m_ItemCache.OccupyItem();

            if (spotItem != null)
            {
                //首次进入
                if (spotItem.HasInit() == false)
                {
                    // On first use only, each dot starts unchecked, takes this transform as its
                    // radio group root and sends its button messages to the activity control.
                    spotItem.PicSpotRadio.startsChecked = false;
                    //需要引用这个控件组的父类
                    spotItem.PicSpotRadio.radioButtonRoot = this.transform;
                    spotItem.PicSpotButton.target = m_Control.gameObject;
                }

                spotItem.SetPicSpotIndex(i);
            }
        }
    }

    //设置item点亮
    public void CheckSpot(int index)
    {
        // InitPicSpotList must have run first, since it creates the cache; the search stops at the
        // first dot with a matching index, and no dot changes when none matches.
        int listItemCnt = m_ItemCache.ItemList.Count;
        for (int i = 0; i < listItemCnt; i++)
        {
            ActivityUI_PictureSpotItem spotItem = m_ItemCache.ItemList[i];

            if(spotItem != null)
            {
                if (index == spotItem.m_PicSpotIndex)
                {
                    spotItem.PicSpotRadio.CheckedInstantly = true;
                    break;
                }
            }
            else
            {
                Debug.LogError("ActivityUI_PictureSpotList CheckSpot failed.ActivityUI_PictureSpotItem can not be null.");
            }
            
        }
    }
}
