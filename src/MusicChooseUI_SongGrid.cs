/*
 * Builds the list of songs shown for one mode and level and feeds it to a draggable grid, then
 * scrolls so the selected song sits at a dock. Awake attaches the click target, the click method
 * name, a selected-song test, the panel and this transform; the cells receive these in that order
 * in OnCellCreate. ResetSongList rebuilds m_showList only when the mode, level or song id differs
 * from the previous call. It then reloads the grid data and moves the panel when the chosen cell
 * lies outside the visible band, or on the first call. The list starts with a random entry whose
 * id is 0, followed by songs grouped by board value from 3 down to 0.
 */
using UnityEngine;
using System.Collections.Generic;

using LoveDance.Client.Common;
using LoveDance.Client.Network.Music;
using LoveDance.Client.Data.Tips;

public class MusicChooseUI_SongGrid : MonoBehaviour
{
    [SerializeField]
    private string m_FunctionName = "OnSongClick";

    [SerializeField]
    private MusicChooseUI_Control m_Control;
    [SerializeField]
    private Vector3 m_Shifting = Vector3.zero;
    [SerializeField]
    private UIDraggablePanel m_DragPanel;
    [SerializeField]
    private UIDraggableGrid m_SongGrid;
    [SerializeField]
    private Transform m_Dock;

    private List<MusicShowInfo> m_showList = new List<MusicShowInfo>();
    /// <summary>
    /// Arguments of the previous ResetSongList call, compared to decide whether BuildSongList must
    /// run again.
    /// </summary>
    private SongMode mSongMode;
    private SongLevel mSongLevel;

    private int mSongId;
    private Vector3 mScale = Vector3.zero;
    /// <summary>
    /// False until the first ResetSongList; forces a scroll to the dock on that first call.
    /// </summary>
    private bool m_HasInit = false;

    void Awake()
    {
        m_SongGrid.InitOffset(m_Shifting);
        m_SongGrid.AttachData(m_Control.gameObject);
        m_SongGrid.AttachData(m_FunctionName);
        m_SongGrid.AttachData(new CallbackReturn<bool, int>(SelectSongEquals));
        m_SongGrid.AttachData(m_DragPanel);
        m_SongGrid.AttachData(transform);

        m_HasInit = false;

        // Masks the scroll move. An axis whose panel scale is about zero gets 0, and every other
        // axis gets 1. For example, a scale of (0,1) gives (0,1,0), which keeps only the vertical
        // part of the move.
        mScale.x = Mathf.Approximately(m_DragPanel.scale.x, 0) ? 0 : 1;
        mScale.y = Mathf.Approximately(m_DragPanel.scale.y, 0) ? 0 : 1;
    }

    /// <summary>
    /// Handed to every cell through the grid as its selection test; it compares against the
    /// control's mTempSong.
    /// </summary>
    bool SelectSongEquals(int song)
    {
        return m_Control.mTempSong == song;
    }

    /// <summary>
    /// The song argument plays no part in building the list. Songs are sorted into four buckets by
    /// CMusicBoard.Board value, and songs without a board go to bucket 0.
    /// </summary>
    void BuildSongList(int song, SongMode mode, SongLevel level)
    {
        m_showList.Clear();

        //随机
        AddSongItem((ushort)0, SystemTips.GetTipsContent("Room_Random"), string.Empty, 0, 0, level, SongStar.None, "t_song0002","fristUI_choice_gequ");

        //歌曲列表
        List<CMusicEX> musicList = new List<CMusicEX>();
        CMusicInfoManager.MusicDataMgr.GetMusicExList((byte)mode, (byte)level, ref musicList);
        // Each bucket is keyed by song name. SortedDictionary.Add throws ArgumentException if two
        // songs in one bucket share a name.
        SortedDictionary<string, CMusicEX>[] played = new SortedDictionary<string, CMusicEX>[4];
        for (int i = 0; i < 4; i++)
        {
            played[i] = new SortedDictionary<string, CMusicEX>();
        }

        for (int j = 0; j < musicList.Count; j++)
        {
            CMusicInfo musicInfo = CMusicInfoManager.MusicDataMgr.GetMusicByID(musicList[j].m_nMusicID);
            if (musicInfo == null)
            {
                continue;
            }
            CMusicBoard board = CMusicInfoManager.MusicDataMgr.GetMusicBoard(musicList[j].m_nMusicID);
            if (board != null)
            {
                played[(byte)(board.Board)].Add(musicInfo.MusicName, musicList[j]);
            }
            else
            {
                played[0].Add(musicInfo.MusicName, musicList[j]);
            }

        }
        // Full package: in each bucket, guide songs are skipped and the rest are re-sorted by
        // music id, so the name keys decide membership but not order. For example, bucket 3
        // holding ids 12 and 5 adds 5 and then 12, before anything from bucket 2.
        if (CommonValue.s_PackageType == Package_Type.All)
        {
            for (int i = 3; i >= 0; i--)
            {
                List<CMusicInfo> tempList = new List<CMusicInfo>();
                SortedDictionary<string, CMusicEX>.KeyCollection keys = played[i].Keys;
                foreach (string itemKey in keys)
                {
                    if (CMusicInfoManager.MusicDataMgr.CheckIsGuideMusic((byte)mode, played[i][itemKey].m_nMusicID))
                    {
                        //这是新手图片，在音乐页面不需要显示
                        continue;
                    }
                    CMusicInfo musicInfo = CMusicInfoManager.MusicDataMgr.GetMusicByID(played[i][itemKey].m_nMusicID);
                    if (musicInfo != null)
                    {
                        tempList.Add(musicInfo);
                    }
                }
                tempList.Sort(delegate(CMusicInfo a, CMusicInfo b)
                {
                    return a.MusicID.CompareTo(b.MusicID);
                });

                for (int j = 0; j < tempList.Count; j++)
                {
                    CMusicInfo item = tempList[j];
                    if (item != null)
                    {
                        // The star count is looked up by MusicName because the bucket's keys are
                        // names.
                        AddSongItem(item.MusicID, item.MusicName, item.MusicSinger, item.MusicDuration, item.MusicBpm, level, (SongStar)played[i][item.MusicName].m_nStar, item.MusicIcon, item.m_strAtlas);
                    }
                }
            }
        }
        else
        {
            //显示所有新歌
            for (int i = 3; i >= 0; i--)
            {
                // Other packages: new songs (m_bIsNew) come first, in bucket order 3 to 0 and in
                // name order within each bucket.
                SortedDictionary<string, CMusicEX>.KeyCollection keys = played[i].Keys;
                foreach (string itemKey in keys)
                {
                    if (CMusicInfoManager.MusicDataMgr.CheckIsGuideMusic((byte)mode, played[i][itemKey].m_nMusicID))
                    {
                        //这是新手图片，在音乐页面不需要显示
                        continue;
                    }
                    CMusicInfo musicInfo = CMusicInfoManager.MusicDataMgr.GetMusicByID(played[i][itemKey].m_nMusicID);
                    if (musicInfo != null && musicInfo.m_bIsNew)
                    {
                        AddSongItem(musicInfo.MusicID, musicInfo.MusicName, musicInfo.MusicSinger, musicInfo.MusicDuration, musicInfo.MusicBpm, level, (SongStar)played[i][itemKey].m_nStar, musicInfo.MusicIcon, musicInfo.m_strAtlas);
                    }
                }
            }
            //非新歌
            List<CMusicEX> otherList = new List<CMusicEX>();
            for (int i = 3; i >= 0; i--)
            {
                SortedDictionary<string, CMusicEX>.KeyCollection keys = played[i].Keys;
                foreach (string itemKey in keys)
                {
                    if (CMusicInfoManager.MusicDataMgr.CheckIsGuideMusic((byte)mode, played[i][itemKey].m_nMusicID))
                    {
                        //这是新手图片，在音乐页面不需要显示
                        continue;
                    }
                    //排除新歌
                    CMusicInfo musicInfo = CMusicInfoManager.MusicDataMgr.GetMusicByID(played[i][itemKey].m_nMusicID);
                    if (musicInfo != null && !musicInfo.m_bIsNew)
                    {
                        otherList.Add(played[i][itemKey]);
                    }
                }
            }
            // Non-new songs from all buckets are merged before sorting, so board grouping no
            // longer matters for them. For example, id 40 from bucket 3 and id 7 from bucket 0
            // come out as 7, then 40.
            otherList.Sort(delegate(CMusicEX a, CMusicEX b)
            {
                return a.m_nMusicID.CompareTo(b.m_nMusicID);
            });
            for (int j = 0; j < otherList.Count; j++)
            {
                CMusicInfo musicInfo = CMusicInfoManager.MusicDataMgr.GetMusicByID(otherList[j].m_nMusicID);
                AddSongItem(musicInfo.MusicID, musicInfo.MusicName, musicInfo.MusicSinger, musicInfo.MusicDuration, musicInfo.MusicBpm, level, (SongStar)otherList[j].m_nStar, musicInfo.MusicIcon, musicInfo.m_strAtlas);
            }
        }
    }

    /// <summary>
    /// Copies the fields into a new MusicShowInfo and appends it to m_showList, so the order of
    /// calls is the display order.
    /// </summary>
    void AddSongItem(ushort musicID, string musicName, string singer, ushort duration, ushort bpm, SongLevel level, SongStar star, string icon, string atlas)
    {
        MusicShowInfo info = new MusicShowInfo();
        info.MusicID = musicID;
        info.MusicName = musicName;
        info.MusicSinger = singer;
        info.MusicDuration = duration;
        info.MusicBpm = bpm;
        info.MusicLevel = level;
        info.MusicStar = star;
        info.MusicIcon = icon;
        m_showList.Add(info);
    }

    /// <summary>
    /// Local position of a cell in the grid. With MaxPerLine 3 and index 7, modIndex is 1 and
    /// divIndex is 2. The vertical style gives (2*CellWidth, -1*CellHeight), and the other style
    /// gives (1*CellWidth, -2*CellHeight); CellOffset is added to either.
    /// </summary>
    Vector3 CalcuSongPos(int index)
    {
        Vector3 ret = new Vector3(0, 0, 0);
        int modIndex = index % m_SongGrid.MaxPerLine;
        int divIndex = index / m_SongGrid.MaxPerLine;

        if (m_SongGrid.GridMode == UIDraggableGrid.GridStyle.Vertical)
        {
            ret = new Vector3(divIndex * m_SongGrid.CellWidth, -(modIndex * m_SongGrid.CellHeight), 0);
        }
        else
        {
            ret = new Vector3(modIndex * m_SongGrid.CellWidth, -(divIndex * m_SongGrid.CellHeight), 0);
        }

        ret += m_SongGrid.CellOffset;

        return ret;
    }

    //重置歌曲列表
    public void ResetSongList(int song, SongMode mode, SongLevel level)
    {
        // Rebuilds only when the mode, level or song differs from the cached values; otherwise the
        // existing m_showList is shown again.
        if (mSongMode != mode) 
        {
            BuildSongList(song, mode, level);
        }
        else if (mSongLevel != level)
        {
            BuildSongList(song, mode, level);
        }
        else if (mSongId != song)
        {
            BuildSongList(song, mode, level);
        }

        m_SongGrid.ClearData();
        int show = -1;
        m_DragPanel.enabled = true;

        ushort tmp = 0;

        if (m_showList.Count > 0)
        {
            for (int i = 0; i < m_showList.Count; i++)
            {
                // Each grid data entry is an object array of {MusicShowInfo, mode}, which the cell
                // reads back in OnCellShow. If several entries match the song, the last index
                // wins.
                m_SongGrid.AddData(new object[]{ m_showList[i], mode });

                if (tmp != 0)
                {
                    if (m_showList[i].MusicID == tmp)
                    {
                        show = i;
                    }
                }
                else if (m_showList[i].MusicID == song)
                {
                    show = i;
                }
            }
        }

        // When the song is not in the list, the random entry at index 0 is chosen and the
        // control's temporary selection is reset to 0.
        if (show == -1)
        {
            show = 0;
            m_Control.mTempSong = 0;
            song = m_Control.mTempSong;
        }

        mSongMode = mode;
        mSongLevel = level;
        mSongId = song;
        if (show >= 0)
        {
            Vector3 cellPosLocal = CalcuSongPos(show);
            Vector3 cellPosWorld = m_SongGrid.transform.TransformPoint(cellPosLocal);

            Vector3 selectPos = m_DragPanel.cachedTransform.InverseTransformPoint(cellPosWorld);
            Vector3 dockPos = m_DragPanel.cachedTransform.InverseTransformPoint(m_Dock.position);

            // Scrolls when the cell is above the dock or below the lowest fully visible row (dock
            // y minus clip height plus one cell height), and always on the first call. For
            // example, with the dock at y=0, a clip height of 500 and a cell height of 100, the
            // band runs from 0 to -400; a cell at -450 moves the panel by +450.
            if (selectPos.y > dockPos.y || selectPos.y < dockPos.y - (m_DragPanel.panel.clipRange.w - m_SongGrid.CellHeight) || !m_HasInit)
            {
                Vector3 move = dockPos - selectPos;

                move.Scale(mScale);
                m_DragPanel.MoveRelative(move, true);
            }
            // The grid is refreshed whether or not the panel moved.
            m_SongGrid.RefreshGrid();

            m_HasInit = true;
        }
    }
}
