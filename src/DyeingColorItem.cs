/*
 * A preset colour swatch that shows the sprite named by its HSV entry and hands that entry to the
 * callback when clicked.
 */
using LoveDance.Client.Common;
using UnityEngine;

public class DyeingColorItem : CacheItemBase
{
    [SerializeField] private UISprite m_Icon;
    private Callback<HSV> m_Callback;
    private HSV m_HSV;

    public void SetItem(HSV hsv, Callback<HSV> callback)
    {
        SetColor(hsv);
        m_Callback = callback;
    }

    void SetColor(HSV hsv)
    {
        m_HSV = hsv;
        // A swatch without an IconString keeps the sprite it already had.
        if (m_Icon != null && hsv.IconString != null)
        {
            m_Icon.atlas = hsv.IconString.Atlas;
            m_Icon.spriteName = hsv.IconString.SpriteName;
        }
    }

    void OnClickItem()
    {
        if (m_Callback != null)
        {
            m_Callback(m_HSV);
        }
    }

    public override void OnHideItem()
    {
    }
}
