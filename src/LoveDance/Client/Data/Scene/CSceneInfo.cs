namespace LoveDance.Client.Data.Scene
{
    /// <summary>
    /// 舞台场景表中的一个场景
    /// </summary>
    public class CSceneInfo
    {
        public byte m_nSceneID;
        public string m_strSceneName = string.Empty;

        /// <summary>
        /// 选歌界面上场景的图标
        /// </summary>
        public string m_strChooseMusicIcon = string.Empty;

        /// <summary>
        /// 新手小包中带有的场景
        /// </summary>
        public bool m_bIsFresher = false;
    }
}
