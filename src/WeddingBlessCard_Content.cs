using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Loader;
using LoveDance.Client.Logic.WeddingBlessCard;

/// <summary>
/// The face of a wedding bless card: the card's style picture (its big texture, loaded by the
/// window that shows the card, BelongToID). Hidden until the card's picture is on it.
/// </summary>
public class WeddingBlessCard_Content : MonoBehaviour
{
    [SerializeField]
    private UITexture m_CardTexture;

    private UIFlag m_BelongToID = UIFlag.none;
    private WeddingBlessCardInfo m_CardInfo = null;

    public UIFlag BelongToID
    {
        get { return m_BelongToID; }
        set { m_BelongToID = value; }
    }

    public void ShowCardContent(bool show)
    {
        if (m_CardTexture != null)
        {
            m_CardTexture.gameObject.SetActive(show);
        }
    }

    /// <summary>
    /// Puts the card's style picture on and shows it, then tells onShown (if any). A style without
    /// a picture falls back to style 1, as the window does.
    /// </summary>
    public void InitBlessCardContentInfo(WeddingBlessCardInfo cardInfo, Callback onShown)
    {
        m_CardInfo = cardInfo;
        if (m_CardInfo == null)
        {
            return;
        }
        Texture texture = null;
        BlessCardStyleInfo style = BlessCardData.GetStyleInfoByID(m_CardInfo.m_StyleId);
        if (style != null)
        {
            texture = ExtraLoader.GetExtraTexture(style.m_BigTextureName);
        }
        if (texture == null)
        {
            style = BlessCardData.GetStyleInfoByID(1);
            texture = style != null ? ExtraLoader.GetExtraTexture(style.m_BigTextureName) : null;
        }
        if (m_CardTexture != null)
        {
            m_CardTexture.mainTexture = texture;
        }
        ShowCardContent(true);
        if (onShown != null)
        {
            onShown();
        }
    }

    public void ClearBlessCardContentData()
    {
        m_CardInfo = null;
        if (m_CardTexture != null)
        {
            m_CardTexture.mainTexture = null;
        }
        ShowCardContent(false);
    }
}
