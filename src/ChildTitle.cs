/*
 * Shows a child's name label with an optional title beside it, drawn either as an atlas sprite or
 * as an effect prefab loaded asynchronously. SetClothEffectTransformTitle drives the flow. On a
 * new title ID it tears down the old title through ReleaseTransformTitle and looks up the title
 * info. It then either sets the sprite at once or requests the effect, whose callback
 * OnLoadTransformTitle instantiates it under m_TransformContent. Both paths end in
 * RefreshPos_TransformTitle, which places the title to the left of the label text.
 */
using UnityEngine;
using System.Collections.Generic;
using LoveDance.Client.Data.Title;
using LoveDance.Client.Common;
using LoveDance.Client.Loader;
using LoveDance.Client.Data;

public class ChildTitle : MonoBehaviour
{
    [SerializeField]
    private UILabel m_NameLabel;
    [SerializeField]
    private UISprite m_SpriteTitle;
    
    [SerializeField]
    private Transform m_TransformContent;
    
    private NewChild m_OwnChild;
    
    public NewChild OwnChild
    {
        get
        {
            return m_OwnChild;
        }
        set
        {
            m_OwnChild = value;
        }
    }
    
    private uint m_TitleID;
    
    /// <summary>
    /// Maps each particle system of the instantiated effect to its material's render queue as read
    /// at load time; emptied on release and on each load.
    /// </summary>
    private Dictionary<ParticleSystem, int> m_PsArray = new Dictionary<ParticleSystem, int>();
    
    private GameObject m_TransformTitleGo;
    private float m_TransformScale = 1.0f;
    /// <summary>
    /// Horizontal extent used for the offset: the configured effect width for effect titles, or the
    /// sprite's x scale for atlas titles.
    /// </summary>
    private float m_TitleWidth;
    
    /// <summary>
    /// Name of the requested effect, kept so a release passes the same name and callback back to
    /// EffectLoader.
    /// </summary>
    private string m_TitleRes = null;
    
    /// <summary>
    /// The font is reassigned on every call, and RefreshPos_TransformTitle needs it before it will
    /// position anything.
    /// </summary>
    public void SetChildName(string name, bool bMain)
    {
        m_NameLabel.font = GlobalValue.s_UIFont;
        m_NameLabel.text = name;
        
        if (bMain)
        {
            m_NameLabel.color = Color.yellow;
        }
        else
        {
            m_NameLabel.color = new Color(1, 1, 1);
        }
    }
    
    /// <summary>
    /// Only a changed ID does work, so repeating a nonzero ID neither reloads nor moves a title
    /// that is shown or still loading; a repeated 0 just hides the sprite again.
    /// </summary>
    public void SetClothEffectTransformTitle(uint titleID)
    {
        if (this.m_TitleID != titleID)
        {
            ReleaseTransformTitle();
            
            this.m_TitleID = titleID;
            
            if (titleID != 0)
            {
                CChildTitleInfo info = StaticData.TitleDataMgr.GetChildTitleInfoByID(titleID);
                if (info != null)
                {
                    if(m_SpriteTitle!=null)
                    {
                        // The source flag and the sprite name are both read from the room icon.
                        if(info.m_RoomIconName.GetFlagType == TitleResFrom.FromAtlas)
                        {
                            UIUtils.SetActive(m_SpriteTitle,true);
                            m_SpriteTitle.spriteName=info.m_RoomIconName.m_strName;
                           
                            // The sprite is visible at once, so it is positioned here rather than
                            // in a load callback.
                            m_SpriteTitle.transform.localScale = GlobalFunc.SpriteScale(m_SpriteTitle.atlas,info.m_RoomIconName.m_strName) * 1.5f;
                            
                            RefreshPos_TransformTitle();
                        }
                        else
                        {
                            UIUtils.SetActive(m_SpriteTitle,false);
                            EffectLoader.LoadEffectAsync(info.m_RoomIconName.m_strName, OnLoadTransformTitle);
                            m_TitleRes=info.m_RoomIconName.m_strName;
                        }
                    }
                }
            }
            else
            {
                UIUtils.SetActive(m_SpriteTitle,false);
            }
        }
        else
        {
            if (titleID == 0)
            {
                UIUtils.SetActive(m_SpriteTitle,false);
            }
        }
    }
    
    /// <summary>
    /// Resets every piece of title state except m_TitleID, which the caller sets straight
    /// afterwards.
    /// </summary>
    private void ReleaseTransformTitle()
    {
        if (m_TransformTitleGo != null)
        {
            GameObject.Destroy(m_TransformTitleGo);
        }
        
        m_TransformTitleGo = null;
        m_PsArray.Clear();
        
        if (string.IsNullOrEmpty(m_TitleRes) == false)
        {
            EffectLoader.ReleaseEffect(m_TitleRes, OnLoadTransformTitle);
            
        }
        
        m_TitleRes = null;
        m_TransformScale = 1.0f;
        UIUtils.SetActive(m_SpriteTitle,false);
    }
    
    public void RefreshPos_TransformTitle()
    {
        // With no font yet or no title, nothing is moved.
        if (m_NameLabel.font != null && m_TitleID != 0)
        {
            Vector3 pos = Vector3.zero;
            Vector2 textSize = m_NameLabel.font.CalculatePrintedSize(m_NameLabel.text, m_NameLabel.supportEncoding, m_NameLabel.symbolStyle);
            // Half the printed text width in local units, e.g. printed width 40 at label scale 20
            // gives 400; with root scale 1 and m_TitleWidth 60 the effect lands at x = -400 - 30 -
            // 10 = -440.
            float fWidthHalf = (textSize.x * m_NameLabel.cachedTransform.localScale.x) * 0.5f;
            
            // An instantiated effect takes precedence over the sprite, and the two use different
            // gaps (10 and 5).
            if (m_TransformTitleGo != null)
            {
                Vector3 rootScale = CommonFunc.GetRootScale(m_TransformTitleGo);
                rootScale = rootScale * m_TransformScale;
                pos.x -= fWidthHalf * rootScale.x;
                pos.x -= m_TitleWidth * 0.5f;
                pos.x -= 10;
                m_TransformTitleGo.transform.localPosition = pos;
            }
            else if (m_SpriteTitle != null)
            {
                m_TitleWidth = m_SpriteTitle.cachedTransform.localScale.x;
                Vector3 rootScale = CommonFunc.GetRootScale(m_SpriteTitle.gameObject);
                rootScale = rootScale * m_TransformScale;
                pos.x -= fWidthHalf * rootScale.x;
                pos.x -= m_TitleWidth * 0.5f;
                pos.x -= 5;
                m_SpriteTitle.transform.localPosition = pos;
            }
        }
    }
    
    private void OnLoadTransformTitle(string assetName)
    {
        GameObject effect = EffectLoader.GetEffectSource(assetName);
        
        if (effect != null)
        {
            m_TransformTitleGo = GameObject.Instantiate(effect) as GameObject;
            m_TransformTitleGo.transform.parent = m_TransformContent;
            // Width comes from the current m_TitleID, read when the load completes.
            CChildTitleInfo info = StaticData.TitleDataMgr.GetChildTitleInfoByID(m_TitleID);

            if (info != null)
            {
                m_TitleWidth = info.m_TitleEffectWidth;
            }
            
            
            m_TransformTitleGo.transform.localRotation = effect.transform.localRotation;
            m_TransformTitleGo.transform.localScale = effect.transform.localScale;
            CommonFunc.SetLayer(m_TransformTitleGo, GameLayer.Player_Title);
            
            m_PsArray.Clear();
            
            ParticleSystem[] pss = m_TransformTitleGo.GetComponentsInChildren<ParticleSystem>();
            
            if (pss != null && pss.Length > 0)
            {
                float fOldSize = 0.0f;
                for (int i = 0; i < pss.Length; i++)
                {
					fOldSize = pss[i].startSize;
                    // Every particle system's start size is enlarged by a factor of 1.45.
                    pss[i].startSize = fOldSize * 1.45f;
                    
                    
                    if (pss[i].renderer != null && pss[i].renderer.material != null)
                    {
                        m_PsArray[pss[i]] = pss[i].renderer.material.renderQueue;
                    }
                }
            }
            
            m_TransformScale = 1.0f;
        }
        // Runs even when no effect source was found, in which case the sprite branch positions the
        // sprite instead.
        RefreshPos_TransformTitle();
    }
}
