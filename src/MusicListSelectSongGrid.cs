/*
 * Fills a draggable song grid for the ranking detail grid and applies a picked song to it. Awake
 * hands the grid this object, the click handler's name, a match test against the current song ID,
 * the drag panel and this transform. RefreshGrid rebuilds the songs for the current ranking mode.
 * On the first refresh, or when the first cell falls outside the visible space below the dock, it
 * scrolls the panel to line that cell up with the dock. A click closes the song panel, stores the
 * song ID and requests the ranking list again.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Network.Music;
using LoveDance.Client.Logic.MusicList;
using System.Collections.Generic;
using UnityEngine;

public class MusicListSelectSongGrid: MonoBehaviour
{
    [SerializeField]
    MusicListRankingDetailGridBase m_RankingGrid;

    [SerializeField]
    UIDraggablePanel m_DragPanel;

    [SerializeField]
    UIDraggableGrid m_SongGrid;

    [SerializeField]
    Transform m_Dock;

    [SerializeField]
    Vector3 m_Shifting = Vector3.zero;

    [SerializeField]
    SongLevel m_Level = SongLevel.Hard;

    /// <summary>
    /// Matches OnClickSong below, which receives the clicked song object.
    /// </summary>
    [SerializeField]
    string m_FunctionName = "OnClickSong";

    bool m_HasInit = false;
    Vector3 mScale = Vector3.zero;

    void Awake()
    {
        m_SongGrid.InitOffset(m_Shifting);
        m_SongGrid.AttachData(gameObject);
        m_SongGrid.AttachData(m_FunctionName);
        // Lets the grid test whether a song ID equals the ranking grid's current SongID.
        m_SongGrid.AttachData<CallbackReturn<bool, int>>(this.SelectSongEquals);
        m_SongGrid.AttachData(m_DragPanel);
        m_SongGrid.AttachData(transform);

        // A 0/1 mask per axis: RefreshGrid moves the list only along the axes the panel drags on.
        mScale.x = Mathf.Approximately(m_DragPanel.scale.x, 0) ? 0 : 1;
        mScale.y = Mathf.Approximately(m_DragPanel.scale.y, 0) ? 0 : 1;
    }

    public void RefreshGrid()
    {
        GetSongList();
        m_DragPanel.ResetPosition();

        // The first cell's position is taken from grid space to world space and then into the
        // panel's local space, where it can be compared with the dock.
        Vector3 songPos = CalcuSongPos(0);
        Vector3 songWorldPos = m_SongGrid.transform.TransformPoint(songPos);
        Vector3 songSPanelPos = m_DragPanel.cachedTransform.InverseTransformPoint(songWorldPos);

        Vector3 dockSPanelPos = m_DragPanel.cachedTransform.InverseTransformPoint(m_Dock.position);

        // The first cell fits when it is no higher than the dock and no lower than the dock minus
        // the clip height less one cell. If it does not fit, and always on the first refresh, the
        // panel moves by the dock-to-cell difference masked by mScale.
        bool spaceEnough = (songSPanelPos.y <= dockSPanelPos.y) &&
            (songSPanelPos.y >= dockSPanelPos.y - (m_DragPanel.panel.clipRange.w - m_SongGrid.CellHeight));
        if ((!spaceEnough || !m_HasInit))
        {
            Vector3 offset = dockSPanelPos - songSPanelPos;
            offset.Scale(mScale);
            m_DragPanel.MoveRelative(offset, true);
        }
        
        m_SongGrid.RefreshGrid();

        m_HasInit = true;
    }

    Vector3 CalcuSongPos(int index)
    {
        Vector3 pos = Vector3.zero;
        // Example with MaxPerLine 4 and index 6: refIndex 2 and attachIndex 1. Vertical style
        // gives (CellWidth, -2 * CellHeight) and horizontal gives (2 * CellWidth, -CellHeight),
        // each plus CellOffset.
        int refIndex = index % m_SongGrid.MaxPerLine;
        int attachIndex = index / m_SongGrid.MaxPerLine;
        if (m_SongGrid.GridMode == UIDraggableGrid.GridStyle.Vertical)
        {
            pos = new Vector3(attachIndex * m_SongGrid.CellWidth, -refIndex * m_SongGrid.CellHeight, 0f);
        }
        else
        {
            pos = new Vector3(refIndex * m_SongGrid.CellWidth, -attachIndex * m_SongGrid.CellHeight, 0f);
        }

        pos += m_SongGrid.CellOffset;

        return pos;
    }

    bool SelectSongEquals(int song)
    {
        return song == m_RankingGrid.SongID;
    }

    void GetSongList()
    {
        m_SongGrid.ClearData();
        List<CMusicInfo> songs = MusicListData.GetMusicInfos();
        SongMode mode = m_RankingGrid.RankingMode;
        for (int i = 0, imax = songs.Count; i < imax; i++)
        {
            // Each returned song is set to m_Level and has its stars recomputed for the current
            // mode before it is added.
            songs[i].MusicLevel = m_Level;
            songs[i].SetStar(mode);
            m_SongGrid.AddData(songs[i], mode);
        }
    }

    void OnClickSong(GameObject go)
    {
        MusicChooseUI_SongItem songItem = go.GetComponent<MusicChooseUI_SongItem>();

        if (songItem != null && m_RankingGrid != null)
        {
            m_RankingGrid.OnClickCloseSongPanel();
            m_RankingGrid.SongID = songItem.ID;
            m_RankingGrid.SendRankingListReq();
        }
    }
}
