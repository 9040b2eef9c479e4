using UnityEngine;
using LoveDance.Client.Loader;

/// <summary>
/// An icon texture loaded by name through IconLoader; the icon loaded last is the one shown, and
/// releasing it gives the texture back.
/// </summary>
public class UIIcon : MonoBehaviour
{
    [SerializeField]
    private UITexture m_Texture;

    private string m_IconName = null;

    /// <summary>
    /// Shows or hides the icon's texture.
    /// </summary>
    public bool IsShow
    {
        get { return m_Texture != null && m_Texture.gameObject.activeSelf; }
        set
        {
            if (m_Texture != null)
            {
                m_Texture.gameObject.SetActive(value);
            }
        }
    }

    public void LoadIcon(string iconName)
    {
        RelaseIcon();
        if (!string.IsNullOrEmpty(iconName))
        {
            m_IconName = iconName;
            IconLoader.LoadTextureAsync(iconName, OnIconLoaded);
        }
    }

    public void RelaseIcon()
    {
        if (m_IconName != null)
        {
            IconLoader.ReleaseTexture(m_IconName, OnIconLoaded);
            m_IconName = null;
        }
        if (m_Texture != null)
        {
            m_Texture.mainTexture = null;
        }
    }

    private void OnIconLoaded(string iconName)
    {
        if (iconName == m_IconName && m_Texture != null)
        {
            m_Texture.mainTexture = IconLoader.GetTexture(iconName);
        }
    }
}
