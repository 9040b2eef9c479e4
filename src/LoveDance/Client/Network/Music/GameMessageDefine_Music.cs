/*
 * Loads music metadata in two ways. CMusicBoard and GuideMusicInfo read from network buffers.
 * CMusicStage reads a song id, a mode and a level from an XQFileStream, then passes the same
 * stream to its CMusicEX to read one star byte. MusicShowInfo holds display fields and looks up
 * its star through CMusicInfoManager.
 */
using System.Collections.Generic;

using LoveDance.Client.Common;

namespace LoveDance.Client.Network.Music
{
    #region 音乐本信息
    public class CMusicBoard
    {
		/// <summary>
		/// Flags are checked in priority order. For example, a song flagged both new and hot
		/// reports New.
		/// </summary>
		public SongBoard Board
		{
			get
			{
				if (m_bNew)
				{
					return SongBoard.New;
				}

				if (m_bHot)
				{
					return SongBoard.Hot;
				}

				if (m_bOld)
				{
					return SongBoard.Old;
				}

				return SongBoard.None;
			}
		}

		public void Load(NetReadBuffer DataIn)
		{
			m_nMusicID = DataIn.GetUShort();
			m_bNew = DataIn.GetBool();
			m_bHot = DataIn.GetBool();
			m_bOld = DataIn.GetBool();
		}

        public ushort m_nMusicID;

        private bool m_bNew;

        private bool m_bHot;

        private bool m_bOld;
    }
    #endregion

    //如果第一次打开
    public class GuideMusicInfo
    {

        /// <summary>
        /// A mode byte comes before the song count. Ids are appended, so loading twice keeps the
        /// earlier ids too.
        /// </summary>
        public void Load(NetReadBuffer DataIn)
        {
            m_Mode = DataIn.GetByte();

            ushort nCount = DataIn.GetUShort();

            for(ushort i=0; i < nCount; ++i)
            {
                ushort songID = DataIn.GetUShort();
                m_ListSongID.Add(songID);

            }
        }
        public byte m_Mode;
        public List<ushort> m_ListSongID = new List<ushort>();
    }

    public class MusicShowInfo
    {

        public string MusicName = string.Empty;
        public string MusicSinger = string.Empty;
        public string MusicIcon = string.Empty;

        public ushort MusicID;
        public ushort MusicDuration;
        public ushort MusicBpm;

        public SongLevel MusicLevel;
        public SongStar MusicStar;

        /// <summary>
        /// MusicID and MusicLevel are lookup keys, so they must be set before this call. The
        /// looked-up value is cast straight to SongStar.
        /// </summary>
        public void SetStar(SongMode mode)
        {            
            this.MusicStar = (SongStar)CMusicInfoManager.MusicDataMgr.GetMusicStar((byte)mode, (byte)this.MusicLevel, this.MusicID);
            
        }
    }

    #region 音乐评星
    public class CMusicEX
    {
        public bool Load(ushort musicID, ref XQFileStream file)
        {
            m_nMusicID = musicID;

            file.ReadByte(ref m_nStar);

            return true;
        }

        public ushort m_nMusicID;

        public byte m_nStar;
    }
    #endregion

    #region 音乐信息等级信息
    public class CMusicStage
    {
        /// <summary>
        /// The stage fields must be read before CMusicEX.Load because they share one stream
        /// position. The return value is whatever that load reports, which is true in the code
        /// shown.
        /// </summary>
        public bool Load(ref XQFileStream file)
        {
            file.ReadUShort(ref m_nMusicID);

            file.ReadByte(ref m_nModeID);

            file.ReadByte(ref m_nLevel);

            return m_InfoEX.Load(m_nMusicID, ref file);
        }
        

        public ushort m_nMusicID;

        public byte m_nModeID;

        public byte m_nLevel;

        public CMusicEX m_InfoEX = new CMusicEX();
    }
    #endregion
}
