/*
 * Plays one sound from Resources/Music on its GameObject: LoadMusic drops any earlier clip and
 * loads the new one at once, then PlayMusicAfterLoad plays it once through an AudioSource added on
 * demand and calls back from a coroutine.
 */
using System.Collections;
using UnityEngine;
using LoveDance.Client.Common;

namespace LoveDance.Client.Logic.GlobData
{
    /// <summary>
    /// 在物体上放一段声音：先加载，加载好后播放，播完回调
    /// </summary>
    public class GlobMusicCtrl : MonoBehaviour
    {
        private AudioSource m_Source = null;
        private AudioClip m_Clip = null;
        private bool m_IsLoadFinish = false;

        public bool IsLoadFinish
        {
            get { return m_IsLoadFinish; }
        }

        /// <summary>
        /// 加载Resources/Music下的声音
        /// </summary>
        public void LoadMusic(string musicName)
        {
            // Releasing first stops a source still playing the old clip before the field is
            // replaced.
            ReleaseMusic();
            m_Clip = Resources.Load("Music/" + musicName, typeof(AudioClip)) as AudioClip;
            m_IsLoadFinish = true;
        }

        /// <summary>
        /// 播放加载好的声音，播完后回调（空白的声音长度为零，下一帧即播完）
        /// </summary>
        public void PlayMusicAfterLoad(Callback onFinish)
        {
            if (m_Source == null)
            {
                // The source is added on the first play only and reused after that.
                m_Source = gameObject.AddComponent<AudioSource>();
            }
            m_Source.clip = m_Clip;
            m_Source.loop = false;
            m_Source.Play();
            StartCoroutine(WaitFinish(onFinish));
        }

        public void ReleaseMusic()
        {
            if (m_Source != null)
            {
                m_Source.Stop();
                m_Source.clip = null;
            }
            m_Clip = null;
            m_IsLoadFinish = false;
        }

        private IEnumerator WaitFinish(Callback onFinish)
        {
            // The callback runs one frame after Play; the clip's length is not read.
            yield return null;
            if (onFinish != null)
            {
                onFinish();
            }
        }
    }
}
