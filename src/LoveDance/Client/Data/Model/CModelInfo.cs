/*
 * One dance mode row filled by CModelDataMgr.Load; GetModeList casts the id byte to SongMode.
 */
namespace LoveDance.Client.Data.Model
{
    /// <summary>
    /// 一种跳舞模式（SongMode）的名字
    /// </summary>
    public class CModelInfo
    {
        public byte m_nModelID;

        public string m_strModelName = string.Empty;

        /// <summary>
        /// 选歌界面上模式的图标
        /// </summary>
        public string m_strChooseMusicIcon = string.Empty;
    }
}
