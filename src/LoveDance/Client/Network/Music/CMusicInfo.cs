using LoveDance.Client.Common;

namespace LoveDance.Client.Network.Music
{
    /// <summary>
    /// 歌曲表中的一首歌：显示用的信息（MusicShowInfo，MusicLevel和MusicStar是选歌时当前难度下的显示值）
    /// 加上图集、音乐资源和是否在新手小包中
    /// </summary>
    public class CMusicInfo : MusicShowInfo
    {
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
    }
}
