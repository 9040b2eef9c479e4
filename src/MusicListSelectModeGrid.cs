/*
 * Rebuilds the list of selectable game modes each time the object is enabled and applies a pick to
 * the ranking detail grid. Each item comes from a reused cache and gets its mode, the click
 * callback, and whether it matches the detail grid's current ranking mode. A click closes the mode
 * panel, stores the mode and requests the ranking list again.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Network.Music;
using System.Collections.Generic;
using LoveDance.Client.Logic.MusicList;
using UnityEngine;

public class MusicListSelectModeGrid : MonoBehaviour
{
    [SerializeField]
    MusicListRankingDetailGridBase m_DetailGrid;

    [SerializeField]
    Vector3 m_Offset = Vector3.zero;

    [SerializeField]
    GameObject m_Prefab = null;

    [SerializeField]
    UISimpleGrid m_SelfGrid;

    [SerializeField]
    UIDraggablePanel m_Panel;

    DragpanelItemCache<MusicListModeItem> m_DragCache;

    private List<MusicShowInfo> m_showList = new List<MusicShowInfo>();

    void OnEnable()
    {
        InitData();
    }

    #region Private

    /// <summary>
    /// 初始化数据并展示
    /// </summary>
    private void InitData()
    {
        // Created on the first enable and reset on later ones, so item objects are reused across
        // openings.
        if (m_DragCache == null)
        {
            m_DragCache = new DragpanelItemCache<MusicListModeItem>(m_Prefab, m_SelfGrid, m_Offset);
        }
        else
        {
            m_DragCache.ResetCache();
        }

        MusicListModeItem temp = null;
        bool isDefault = false;

        //创建游戏模式item
        List<SongMode> items = MusicListData.GetMusicModes();
        int totalCount = items.Count;
        for (int i = 0; i < totalCount; i++)
        {
            temp = m_DragCache.OccupyItem();
            if (temp != null)
            {
                isDefault = m_DetailGrid.RankingMode == items[i];
                temp.InitData(OnClickItem, items[i], isDefault, m_SelfGrid.transform);
            }
        }
    }

    private void OnClickItem(SongMode mode)
    {
        if (m_DetailGrid != null)
        {
            m_DetailGrid.OnClickCloseModePanel();
            m_DetailGrid.RankingMode = mode;
            m_DetailGrid.SendRankingListReq();
        }
    }

    #endregion Private
}
