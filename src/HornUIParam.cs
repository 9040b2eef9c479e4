using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Title;
using LoveDance.Client.Loader;

/// <summary>
/// A title shown over a player's row: a sprite of the title atlas, or a particle effect loaded
/// by name, scaled by the given scale.
/// </summary>
public class HornUIParam : MonoBehaviour
{
    [SerializeField]
    private UISprite m_SpriteTitle;
    [SerializeField]
    private Transform m_EffectParent;

    private string m_EffectName = null;
    private GameObject m_Effect = null;
    private float m_Scale = 1f;

    public void ShowTitle(IconStruct icon, short effectWidth, float scale)
    {
        Release();
        gameObject.SetActive(true);
        m_Scale = scale;
        if (icon == null)
        {
            return;
        }
        if (icon.GetFlagType == TitleResFrom.FromAtlas)
        {
            if (m_SpriteTitle != null)
            {
                m_SpriteTitle.gameObject.SetActive(true);
                m_SpriteTitle.spriteName = icon.m_strName;
                m_SpriteTitle.transform.localScale = GlobalFunc.SpriteScale(m_SpriteTitle.atlas, icon.m_strName) * scale;
            }
        }
        else if (icon.GetFlagType == TitleResFrom.FormParticle)
        {
            m_EffectName = icon.m_strName;
            EffectLoader.LoadEffectAsync(m_EffectName, OnLoadEffect);
        }
    }

    public void Hide()
    {
        Release();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Gives the effect back (and any load still on its way).
    /// </summary>
    public void Release()
    {
        if (m_Effect != null)
        {
            Destroy(m_Effect);
            m_Effect = null;
        }
        if (!string.IsNullOrEmpty(m_EffectName))
        {
            EffectLoader.ReleaseEffect(m_EffectName, OnLoadEffect);
            m_EffectName = null;
        }
        if (m_SpriteTitle != null)
        {
            m_SpriteTitle.gameObject.SetActive(false);
        }
    }

    private void OnLoadEffect(string effectName)
    {
        GameObject source = EffectLoader.GetEffectSource(effectName);
        if (source != null && effectName == m_EffectName)
        {
            m_Effect = (GameObject)Instantiate(source);
            m_Effect.transform.parent = m_EffectParent != null ? m_EffectParent : transform;
            m_Effect.transform.localPosition = Vector3.zero;
            m_Effect.transform.localScale = Vector3.one * m_Scale;
            CommonFunc.SetLayer(m_Effect, GameLayer.UI, true);
        }
    }
}
