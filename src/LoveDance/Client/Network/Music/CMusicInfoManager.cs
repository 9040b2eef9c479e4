using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Network.Music
{
    /// <summary>
    /// The song tables: each song's info by id, the stages (song, mode, level and star) it can be
    /// danced in, the board (new, hot, old) it is on, and the songs offered for the guide of each
    /// mode. Reached through MusicDataMgr. The song table (xq_music.dat) fills the infos and the
    /// stages; no first-commit message carries the boards or the guide songs (their Load reads a
    /// NetReadBuffer that no message hands over), so those stay empty.
    /// </summary>
    public class CMusicInfoManager
    {
        private static CMusicInfoManager s_MusicDataMgr = new CMusicInfoManager();

        public static CMusicInfoManager MusicDataMgr
        {
            get { return s_MusicDataMgr; }
        }

        private Dictionary<ushort, CMusicInfo> m_MusicInfoDic = new Dictionary<ushort, CMusicInfo>();

        private List<CMusicStage> m_MusicStageList = new List<CMusicStage>();

        private Dictionary<ushort, CMusicBoard> m_MusicBoardDic = new Dictionary<ushort, CMusicBoard>();

        private List<GuideMusicInfo> m_GuideMusicList = new List<GuideMusicInfo>();

        /// <summary>
        /// The song table: a ushort count of songs, each its id, name, singer, icon, atlas and
        /// music source, duration and bpm, and whether the fresher package carries it; then a
        /// ushort count of stages, each as CMusicStage reads it. Loading again replaces the rows.
        /// </summary>
        public bool Load(XQFileStream file)
        {
            if (null == file || false == file.IsOpen())
            {
                return false;
            }

            m_MusicInfoDic.Clear();
            m_MusicStageList.Clear();
            ushort count = file.ReadUShort();
            for (int i = 0; i < count && file.IsOpen(); i++)
            {
                CMusicInfo info = new CMusicInfo();
                info.MusicID = file.ReadUShort();
                info.MusicName = file.ReadString();
                info.MusicSinger = file.ReadString();
                info.MusicIcon = file.ReadString();
                info.m_strAtlas = file.ReadString();
                info.m_strMusicSource = file.ReadString();
                info.MusicDuration = file.ReadUShort();
                info.MusicBpm = file.ReadUShort();
                info.m_bIsNew = file.ReadBool();
                m_MusicInfoDic[info.MusicID] = info;
            }

            ushort stageCount = file.ReadUShort();
            for (int i = 0; i < stageCount && file.IsOpen(); i++)
            {
                CMusicStage stage = new CMusicStage();
                if (stage.Load(ref file))
                {
                    m_MusicStageList.Add(stage);
                }
            }
            return true;
        }

        /// <summary>
        /// Null for an id not in the table.
        /// </summary>
        public CMusicInfo GetMusicByID(ushort musicID)
        {
            CMusicInfo info = null;
            m_MusicInfoDic.TryGetValue(musicID, out info);
            return info;
        }

        /// <summary>
        /// Null for a song on no board.
        /// </summary>
        public CMusicBoard GetMusicBoard(ushort musicID)
        {
            CMusicBoard board = null;
            m_MusicBoardDic.TryGetValue(musicID, out board);
            return board;
        }

        /// <summary>
        /// Appends the star record of every song that has a stage in this mode and level.
        /// </summary>
        public void GetMusicExList(byte mode, byte level, ref List<CMusicEX> musicList)
        {
            for (int i = 0; i < m_MusicStageList.Count; i++)
            {
                CMusicStage stage = m_MusicStageList[i];
                if (stage.m_nModeID == mode && stage.m_nLevel == level)
                {
                    musicList.Add(stage.m_InfoEX);
                }
            }
        }

        /// <summary>
        /// The star of the song in this mode and level; 0 when it has no such stage.
        /// </summary>
        public byte GetMusicStar(byte mode, byte level, ushort musicID)
        {
            for (int i = 0; i < m_MusicStageList.Count; i++)
            {
                CMusicStage stage = m_MusicStageList[i];
                if (stage.m_nMusicID == musicID && stage.m_nModeID == mode && stage.m_nLevel == level)
                {
                    return stage.m_InfoEX.m_nStar;
                }
            }
            return 0;
        }

        public bool CheckIsGuideMusic(byte mode, ushort musicID)
        {
            for (int i = 0; i < m_GuideMusicList.Count; i++)
            {
                if (m_GuideMusicList[i].m_Mode == mode && m_GuideMusicList[i].m_ListSongID.Contains(musicID))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
