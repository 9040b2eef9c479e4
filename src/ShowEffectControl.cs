using UnityEngine;

/// <summary>
/// A shortcut button of the world bar with its marks: the red point telling there is something
/// to take, the "new" sprite, the particle drawing the eye, and its content, kept hidden while
/// the function's unlock notice flies to it.
/// </summary>
public class ShowEffectControl : MonoBehaviour
{
    [SerializeField]
    private GameObject m_ChildObj;
    [SerializeField]
    private GameObject m_RedPoint;
    [SerializeField]
    private GameObject m_NewSprite;
    [SerializeField]
    private GameObject m_Particle;

    public void IsOpenChildObj(bool open)
    {
        UIUtils.SetActive(m_ChildObj, open);
    }

    public void ShowRedPoint(bool show)
    {
        UIUtils.SetActive(m_RedPoint, show);
    }

    public void OpenNewSprite(bool open)
    {
        UIUtils.SetActive(m_NewSprite, open);
    }

    public void PlayParticle(bool play)
    {
        UIUtils.SetActive(m_Particle, play);
    }
}
