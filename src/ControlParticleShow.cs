using UnityEngine;

/// <summary>
/// Shows a particle effect on an item: the effect is created from its prefab under the object
/// given to it, once, and kept there.
/// </summary>
public class ControlParticleShow : MonoBehaviour
{
    [SerializeField]
    private GameObject m_ParticlePrefab;

    private GameObject m_Particle;

    public void SetVipParticle(GameObject parent)
    {
        if (m_ParticlePrefab == null || parent == null)
        {
            return;
        }

        if (m_Particle == null)
        {
            m_Particle = NGUITools.AddChild(parent, m_ParticlePrefab);
        }
        else if (m_Particle.transform.parent != parent.transform)
        {
            m_Particle.transform.parent = parent.transform;
            m_Particle.transform.localPosition = Vector3.zero;
        }
        m_Particle.SetActive(true);
    }
}
