/*
 * Sets up one attribute tag. The first tag sprite gets the sprite name HandbookInfoMgr returns for
 * the attribute ID, and the two flags show or hide the tips label and the level-up sprite.
 */
using UnityEngine;
using System.Collections.Generic;
using LoveDance.Client.Data;
public class ClothAttribute_ChooseItem : MonoBehaviour {
    [SerializeField]
    private List<UISprite> m_ListSpriteTag;

    [SerializeField]
    private UISprite m_SpriteLevUp;

    [SerializeField]
    private UILabel m_LabelTips;

    public void InitAttributeTag(byte attrID, bool showTips, bool showLevUp)
    {
        string strSpriteName = HandbookInfoMgr.GetAttrSpriteNameByID(attrID);
        // Only index 0 is used. The list must hold at least one entry, or the indexer throws.
        if (m_ListSpriteTag[0] != null)
        {
            m_ListSpriteTag[0].spriteName = strSpriteName;
        }

        if (m_LabelTips != null)
        {
            m_LabelTips.gameObject.SetActive(showTips);
        }

        if (m_SpriteLevUp != null)
        {
            m_SpriteLevUp.gameObject.SetActive(showLevUp);
        }
    }
}
