/*
 * Loads a photo particle effect under a parent and resizes it once loaded. SetParticleScale is
 * passed to the loader as its callback. It sets the effect's uniform scale, then multiplies
 * particle start sizes by the ratio of the current to the previous reference scale, so sizes
 * follow changes without compounding.
 */
using LoveDance.Client.Common;
using UnityEngine;

/// <summary>
/// 照相粒子类
/// </summary>
[System.Serializable]
public class PhotoParticle
{
    /// <summary>
    /// 特效父层
    /// </summary>
    [SerializeField]
    private Transform m_Parent;
    [SerializeField]
    private bool m_IsShow;

    private EffectLoaderHelper m_Loader;

    private Transform m_Transform;

    /// <summary>
    /// 特效的参考比例
    /// </summary>
    [SerializeField, Range(0.0f, 4f)]
    private float m_ParticleScale = 1.6f * 0.25f;

    /// <summary>
    /// 特效自身的大小比例
    /// </summary>
    [SerializeField, Range(0.0f, 4f)]
    private float m_ParticleGoScale = 1f;

    /// <summary>
    /// 特效上一次的参考大小
    /// </summary>
    private float m_PrevParticleScale = 1f;

    /// <summary>
    /// 加载特效，加载完成后设置大小比例
    /// </summary>
    public void Load(string effectName)
    {
        if (!m_IsShow)
        {
            return;
        }
        m_Loader = new EffectLoaderHelper(m_Parent, SetParticleScale);
        m_Loader.Load(effectName);
    }

    public void Release()
    {
        // Resetting to 1 means the next loaded effect is scaled from its unscaled sizes.
        m_PrevParticleScale = 1f;
        if (m_Loader != null)
        {
            m_Loader.Release();
        }
    }

    public void SetParticleScale()
    {
        if (m_Loader == null || m_Loader.Effect == null)
        {
            return;
        }
        m_Transform = m_Loader.Effect.transform;
        Vector3 objScale = m_ParticleGoScale * Vector3.one;
        if (objScale != m_Transform.localScale)
        {
            m_Transform.localScale = objScale;
        }

        // Nothing is done when the reference scale is unchanged or not positive. The previous
        // scale starts at 1 and only takes positive values, so the division below never divides by
        // zero.
        if (m_PrevParticleScale == m_ParticleScale || m_ParticleScale <= 0f)
        {
            return;
        }
        
        // With the default reference 1.6 × 0.25 = 0.4 on a first call, the factor is 0.4 / 1 =
        // 0.4, so a start size of 2 becomes 0.8; a later call with the same scale returns above.
        float scaleFactor = m_ParticleScale / m_PrevParticleScale;

        ParticleEmitter emitter = null;

        var particles = m_Transform.GetComponentsInChildren<ParticleSystem>(true);
        System.Array.ForEach(particles, particle =>
        {
            if (particle == null)
            {
                return;
            }
            particle.startSize *= scaleFactor;

            emitter = m_Transform.particleEmitter;

            if (emitter == null)
            {
                return;
            }

            emitter.minSize *= scaleFactor;
            emitter.maxSize *= scaleFactor;
        });

        m_PrevParticleScale = m_ParticleScale;
    }
}
