/*
 * Shows one piece entry in the list: its name and an icon loaded asynchronously through
 * IconLoader. InitGiftItem first releases any icon held from earlier use, since the list reuses
 * pooled items. It then requests the new icon and remembers the piece index and the owning
 * LanternPiece. When the item is checked, OnCheckPiece passes that index to
 * LanternPiece.CheckPieceItem.
 */
using UnityEngine;

using LoveDance.Client.Common;
using LoveDance.Client.Loader;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Lantern;

public class LanternPieceItem : MonoBehaviour
{
    [SerializeField]
    UITexture           m_SpritePieceIcon;
    [SerializeField]
    GameObject          m_LoadingTexture;
    [SerializeField]
    UILabel             m_LabelPieceName;
    [SerializeField]
    UICheckboxExtern    m_CheckBox;

    LanternPiece        m_LanternPiece = null;
    uint                m_nPieceIndex  = 0;
    /// <summary>
    /// Icon name requested from IconLoader; empty when none is held, which keeps each release to
    /// once.
    /// </summary>
    string              m_strPieceAtlasName = string.Empty;

    public UICheckboxExtern PieceCheckBox
	{
        get { return m_CheckBox; }
	}

    public void ClearPieceItem()
	{
        if (!string.IsNullOrEmpty(m_strPieceAtlasName))
        {
            m_SpritePieceIcon.gameObject.SetActive(false);
            string strIconName = m_strPieceAtlasName;
            // Cleared before the release call, so a second ClearPieceItem does nothing.
            m_strPieceAtlasName = string.Empty;
            IconLoader.ReleaseTexture(strIconName, LoadIconFinish);
        }
    }

    void EnableLoadingTexture(bool isEnable)
	{
        m_LoadingTexture.SetActive(isEnable);
	}

    void LoadIconFinish(string strKey)
    {
        Texture texTemp = IconLoader.GetTexture(strKey);
        if (texTemp != null)
        {
            m_SpritePieceIcon.gameObject.SetActive(true);

            m_SpritePieceIcon.mainTexture = texTemp;
            m_SpritePieceIcon.cachedTransform.localScale = CommonFunc.GetTextureScale(texTemp);
        }
        else
        {
            Debug.Log("LanternPieceItem InitGiftItem,There is no Texture : " + strKey);
        }

        EnableLoadingTexture(false);
    }

    public void InitGiftItem(LanternPieceInfo pieceInfo, LanternPiece lanternPiece)
	{
        ClearPieceItem();
        // A null info leaves the item blank, with its old icon already released, and keeps the
        // previous index and owner.
        if(pieceInfo == null)
		{
            Debug.Log("Inif Gift Item Error: pieceInfo is null");
            return;
		}

        if(!string.IsNullOrEmpty(pieceInfo.m_PieceIconName))
		{
            m_strPieceAtlasName = pieceInfo.m_PieceIconName;
            EnableLoadingTexture(true);

            IconLoader.LoadTextureAsync(m_strPieceAtlasName, LoadIconFinish);
		}
        m_LabelPieceName.text = pieceInfo.m_PieceName;

        m_nPieceIndex    = pieceInfo.m_PieceIndex;
        m_LanternPiece   = lanternPiece;
	}

    void OnCheckPiece(bool check)
    {
        // Unchecks are ignored, so only the newly checked item drives the detail view.
        if(check && m_LanternPiece != null)
		{
            m_LanternPiece.CheckPieceItem(m_nPieceIndex);
		}
    }
}
