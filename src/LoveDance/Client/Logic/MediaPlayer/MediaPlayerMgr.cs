using UnityEngine;

namespace LoveDance.Client.Logic.MediaPlayer
{
    /// <summary>
    /// 背景音乐：音量和暂停后的继续
    /// </summary>
    public static class MediaPlayerMgr
    {
        private static float s_Volume = 1f;
        private static AudioSource s_Source = null;

        /// <summary>
        /// 背景音乐的音量，0到1
        /// </summary>
        public static float Volume
        {
            get { return s_Volume; }
        }

        public static AudioSource Source
        {
            get { return s_Source; }
            set { s_Source = value; }
        }

        public static void SetVolume(float volume)
        {
            s_Volume = Mathf.Clamp01(volume);
        }

        /// <summary>
        /// 继续播放背景音乐
        /// </summary>
        public static void Resume()
        {
            if (s_Source != null && s_Source.clip != null)
            {
                s_Source.Play();
            }
        }
    }
}
