/*
 * Applies a background configuration to a business card: each config supplies an atlas and an
 * outline effect color, and the change component pushes them onto its listed sprites and labels.
 * ReplaceBg, or the static ChangeBg that accepts a null component, records the config, notifies
 * OnBgChange, then repaints. When given null it falls back to the serialized default.
 */
using UnityEngine;
using LoveDance.Client.Common;

/// <summary>
/// 名片背景配置参数
/// </summary>
public class BusinessCardBgConfig : MonoBehaviour
{
    [SerializeField]
    UIAtlas m_Atlas = null;

    /// <summary>
    /// 前景效果颜色
    /// </summary>
    [SerializeField]
    Color m_EffectColor = Color.white;

    public UIAtlas Atlas { get { return m_Atlas; } }
    public Color EffectColor { get { return m_EffectColor; } }
}

public class BusinessCardBgChange : MonoBehaviour
{
    [SerializeField]
    BusinessCardBgConfig    m_Default           = null;

    [SerializeField]
    UISprite[]              m_ChangeAtlas       = null;
    [SerializeField]
    UILabel[]               m_ChangeEffectColor = null;

    public Callback<BusinessCardBgConfig> OnBgChange { get; set; }

    public BusinessCardBgConfig BgConfig { get; private set; }

    /// <summary>
    /// Lets callers holding a possibly null component skip their own check; a null change does
    /// nothing.
    /// </summary>
    public static void ChangeBg(BusinessCardBgChange change, BusinessCardBgConfig bg)
    {
        if (null != change)
        {
            change.ReplaceBg(bg);
        }
    }

    public void ReplaceBg(BusinessCardBgConfig bg)
    {
        BgConfig = bg;
        // Subscribers are notified before repainting and receive the raw argument, so they see
        // null when the default is about to be used.
        if (OnBgChange != null)
        {
            OnBgChange(bg);
        }
        // 设置
        if (null != bg)
        {
            this.SetAtlas(bg.Atlas);
            this.SetOutLineColor(bg.EffectColor);
        }
        // 设置为默认
        else if (null != m_Default)
        {
            this.SetAtlas(m_Default.Atlas);
            this.SetOutLineColor(m_Default.EffectColor);
        }
    }

    /// <summary>
    /// 更换Sprite的atlas
    /// </summary>
    /// <param name="atlas"></param>
    private void SetAtlas(UIAtlas atlas)
    {
        CommonFunc.ForEach(m_ChangeAtlas, spr =>
        {
            if (null != spr)
            {
                spr.atlas = atlas;
            }
        });
    }

    /// <summary>
    /// 设置前景色
    /// </summary>
    /// <param name="color"></param>
    private void SetOutLineColor(Color color)
    {
        CommonFunc.ForEach(m_ChangeEffectColor, label =>
        {
            if (null != label)
            {
                label.effectColor = color;
            }
        });
    }
}
