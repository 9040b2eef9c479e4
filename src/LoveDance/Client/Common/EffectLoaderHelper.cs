/*
 * Keeps one effect instance under a fixed parent. Load first gives back any earlier effect, then
 * asks EffectLoader for the new one. When the source arrives, OnEffectLoaded clones it, parents it
 * and notifies. Release destroys the clone and returns the effect by name.
 */
using UnityEngine;
using LoveDance.Client.Loader;

namespace LoveDance.Client.Common
{
    /// <summary>
    /// 加载一个特效并放到父节点下，加载完成后回调；释放时销毁特效并释放资源
    /// </summary>
    public class EffectLoaderHelper
    {
        private Transform m_Parent = null;
        private Callback m_OnLoaded = null;
        private string m_EffectName = null;
        private GameObject m_Effect = null;

        public EffectLoaderHelper(Transform parent, Callback onLoaded)
        {
            m_Parent = parent;
            m_OnLoaded = onLoaded;
        }

        /// <summary>
        /// 创建出的特效，加载完成前为空
        /// </summary>
        public GameObject Effect
        {
            get { return m_Effect; }
        }

        public void Load(string effectName)
        {
            // Release runs first so the previous effect is returned under its own name before
            // m_EffectName is overwritten.
            Release();
            m_EffectName = effectName;
            EffectLoader.LoadEffectAsync(effectName, OnEffectLoaded);
        }

        public void Release()
        {
            if (m_Effect != null)
            {
                Object.Destroy(m_Effect);
                m_Effect = null;
            }
            if (m_EffectName != null)
            {
                EffectLoader.ReleaseEffect(m_EffectName, OnEffectLoaded);
                m_EffectName = null;
            }
        }

        private void OnEffectLoaded(string effectName)
        {
            GameObject source = EffectLoader.GetEffectSource(effectName);
            if (source == null)
            {
                // With no source, nothing is created and the load callback is not raised, so
                // Effect stays null.
                return;
            }
            // A fresh clone is made on each arrival, and only clones are placed under the parent,
            // not the source itself.
            m_Effect = (GameObject)Object.Instantiate(source);
            UIUtils.SetParents(m_Effect.transform, m_Parent);
            if (m_OnLoaded != null)
            {
                m_OnLoaded();
            }
        }
    }
}
