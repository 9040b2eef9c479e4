namespace LoveDance.Client.Logic.MediaPlayer
{
    /// <summary>
    /// 背景音乐：音量和暂停后的继续
    /// </summary>
    public static class MediaPlayerMgr
    {
        // No background music plays in this client, so there is nothing to turn up, down or resume.
        public static void SetVolume(float volume)
        {
        }

        /// <summary>
        /// 继续播放背景音乐
        /// </summary>
        public static void Resume()
        {
        }
    }
}
