using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Title;
using LoveDance.Client.Loader;

/// <summary>
/// A title shown over a player's row: a sprite of the title atlas, or a particle effect loaded
/// by name, under a title parent whose place the owner may move (from the place it had at first).
/// Width is the title's width: the sprite's, or the effect width the title table gives.
/// </summary>
public class HornUIParam : MonoBehaviour
{
    [SerializeField]
    private Transform m_TitleParent;
    [SerializeField]
    private UISprite m_SpriteTitle;

    private Vector3 m_TitleParentCachedPos = Vector3.zero;
    private bool m_PosCached = false;
    private string m_EffectName = null;
    private GameObject m_Effect = null;
    private float m_Scale = 1f;
    private float m_Width = 0f;

    public Vector3 TitleParentCachedPos
    {
        get
        {
            CachePos();
            return m_TitleParentCachedPos;
        }
    }

    public float Width
    {
        get { return m_Width; }
    }

    public void ShowTitle(IconStruct icon, short effectWidth)
    {
        ShowTitle(icon, effectWidth, 1f);
    }

    public void ShowTitle(IconStruct icon, short effectWidth, float scale)
    {
        Release();
        CachePos();
        gameObject.SetActive(true);
        m_Scale = scale;
        m_Width = 0f;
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
                m_Width = m_SpriteTitle.transform.localScale.x;
            }
        }
        else if (icon.GetFlagType == TitleResFrom.FormParticle)
        {
            m_Width = effectWidth * scale;
            m_EffectName = icon.m_strName;
            EffectLoader.LoadEffectAsync(m_EffectName, OnLoadEffect);
        }
    }

    public void UpdateTitleParentPos(Vector3 localPos)
    {
        CachePos();
        if (m_TitleParent != null)
        {
            m_TitleParent.localPosition = localPos;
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

    private void CachePos()
    {
        if (!m_PosCached && m_TitleParent != null)
        {
            m_TitleParentCachedPos = m_TitleParent.localPosition;
            m_PosCached = true;
        }
    }

    private void OnLoadEffect(string effectName)
    {
        GameObject source = EffectLoader.GetEffectSource(effectName);
        if (source != null && effectName == m_EffectName)
        {
            m_Effect = (GameObject)Instantiate(source);
            m_Effect.transform.parent = m_TitleParent != null ? m_TitleParent : transform;
            m_Effect.transform.localPosition = Vector3.zero;
            m_Effect.transform.localScale = Vector3.one * m_Scale;
            CommonFunc.SetLayer(m_Effect, GameLayer.UI, true);
        }
    }
}
