using LoveDance.Client.Common;

namespace LoveDance.Client.Network.Music
{
    /// <summary>
    /// 歌曲表中的一首歌；MusicLevel和MusicStar是选歌时当前难度下的显示值
    /// </summary>
    public class CMusicInfo
    {
        public ushort MusicID;
        public string MusicName = string.Empty;
        public string MusicSinger = string.Empty;
        public string MusicIcon = string.Empty;
        public ushort MusicDuration;
        public ushort MusicBpm;

        /// <summary>
        /// 图集名
        /// </summary>
        public string m_strAtlas = string.Empty;

        /// <summary>
        /// 音乐资源名（不含扩展名）
        /// </summary>
        public string m_strMusicSource = string.Empty;

        /// <summary>
        /// 新手小包中带有的歌曲
        /// </summary>
        public bool m_bIsNew = false;

        public SongLevel MusicLevel;
        public SongStar MusicStar;

        /// <summary>
        /// 按模式和当前难度查出这首歌的星级
        /// </summary>
        public void SetStar(SongMode mode)
        {
            this.MusicStar = (SongStar)CMusicInfoManager.MusicDataMgr.GetMusicStar((byte)mode, (byte)this.MusicLevel, this.MusicID);
        }
    }
}
