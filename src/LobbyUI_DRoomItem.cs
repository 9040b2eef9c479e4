/*
 * Draws one room entry in the lobby list and restyles it from the room data it is given.
 * UpdateRoom and UpdateLanternRoom fill in the labels, lock, status and player icons from two
 * kinds of room info. Only UpdateRoom restyles the entry, as a coroutine: a badge style wins over
 * a VIP style, and with neither the original look comes back. Awake caches the original foreground
 * and background before any restyle, so later calls can fall back to them. Every atlas loaded for
 * a style is recorded in a list that ReleaseAtlas empties when the item is disabled or reused.
 */
using UnityEngine;
using System.Collections;
using LoveDance.Client.Common;
using System.Collections.Generic;
using LoveDance.Client.Data;
using LoveDance.Client.Data.GeneEffect;
using LoveDance.Client.Network.Lantern;
using LoveDance.Client.Loader;
using Random = UnityEngine.Random;

public class LobbyUI_DRoomItem : MonoBehaviour
{
    [System.Serializable]
    class CreatePrefabKVP : SerializableKVP<TransfromRoomType, CreatePrefab>
    {
    }

    /// <summary>
    /// Serializable key/value and dictionary wrappers let the Inspector hold a map from
    /// TransfromRoomType to a CreatePrefab effect.
    /// </summary>
    [System.Serializable]
    class CreatePrefabDic : SerializableDictionary<TransfromRoomType, CreatePrefab, CreatePrefabKVP>
    {
    }

    [SerializeField]
    UILabel m_RoomID;

    [SerializeField]
    UILabel m_RoomName;

    [SerializeField]
    UISprite m_RoomLock;

    [SerializeField]
    UISprite m_RoomStatus;

    [SerializeField]
    UILabel m_RoomMode;

    /// <summary>
    /// Player icon slots, filled in order by SetRoomPlayerSex; its indexing assumes there are
    /// enough slots for every occupied seat.
    /// </summary>
    [SerializeField]
    UISprite[] m_RoomPlayer;

    [SerializeField]
    UISprite m_TopSprite;

    [SerializeField]
    UISprite m_SpriteTenTimes;

    /// <summary>
    /// Button whose target sprite is the room background; its normal, hover and pressed sprite
    /// names are kept equal to the target's sprite so a state change never swaps the image back.
    /// </summary>
    [SerializeField]
    private UIImageButton m_RoomBG;

    [SerializeField]
    private UISprite m_ForeGround;

    [SerializeField]
    private UISprite m_ForeGround1;

    [SerializeField]
    private UISprite m_ForeGround2;

    [SerializeField]
    private UISprite m_NumberBackground;

    [SerializeField]
    private UISprite m_RoomNameBackground;

    [SerializeField]
    private UISprite m_ModeBackground;

    [SerializeField]
    private UISprite m_TxtBackground;

    /// <summary>
    /// Effect prefabs that RefreshEffect picks by TransfromRoomType when the background matches one
    /// of its listed atlas and sprite pairs.
    /// </summary>
    [SerializeField]
    private CreatePrefabDic m_effectDic;

    [SerializeField]
    private UISprite m_bg;

    /// <summary>
    /// Clipping helper that is switched on and given the TL/BR corners only while a prefab effect
    /// is shown.
    /// </summary>
    [SerializeField]
    private DragablePanelItemShow m_clip = null;

    /// <summary>
    /// Editor-assigned look captured in Awake; these are the fallbacks used whenever a style has no
    /// atlas or its atlas fails to load.
    /// </summary>
    private string m_OriFGSpriteName = string.Empty;
    private string m_OriBGSpriteName = string.Empty;
    private Vector3 m_OriBGScale = Vector3.zero;
    private UIAtlas m_OriFGAtlas = null;
    private UIAtlas m_OriBGAtlas = null;
    /// <summary>
    /// Set by either update method and cleared by ClearRoom; ShowRoom and OnRoomClick do nothing
    /// while it is false.
    /// </summary>
    private bool m_bValid = false;
    private bool m_bHasLock = false;
    /// <summary>
    /// Id sent to the lobby controller when the entry is clicked.
    /// </summary>
    private uint m_nRoomID = 0;
    private byte m_RoomColor = 0;

    LobbyUI_Ctrl m_LobbyCtrl;

    /// <summary>
    /// Effect currently created for this entry, released before another one is created or when the
    /// background leaves the listed pairs.
    /// </summary>
    private CreatePrefab m_CreatEffectPre = null;

    /// <summary>
    /// One entry per atlas request since the last release, added before the load starts, so a
    /// failed load is still released and the same name can appear more than once.
    /// </summary>
    private List<string> m_atlasNames = new List<string>();

    /// <summary>
    /// Corner positions handed to m_clip.InitItem when a prefab effect is enabled; they must be set
    /// before a matching background is applied.
    /// </summary>
    public Vector3 TL { get; set; }
    public Vector3 BR { get; set; }

    /// <summary>
    /// Runs before any styling, so the cached values are the prefab's own sprites; restyling first
    /// would make the fallbacks point at a loaded atlas.
    /// </summary>
    void Awake()
    {
        m_OriFGAtlas = m_ForeGround.atlas;
        m_OriFGSpriteName = m_ForeGround.spriteName;

        m_OriBGAtlas = m_RoomBG.target.atlas;
        m_OriBGSpriteName = m_RoomBG.target.spriteName;
        m_OriBGScale = m_RoomBG.target.cachedTransform.localScale;    
    }

    // Use this for initialization
    void Start ()
    {
        GlobalFunc.SetFont(gameObject);
    }

    /// <summary>
    /// Undoes a VIP or badge style: clears sprites that point at loaded atlases, hides them,
    /// releases each recorded atlas and frees the current effect.
    /// </summary>
    public void ReleaseAtlas()
    {
        // With nothing recorded the method returns at once and leaves the sprites and the effect
        // as they are.
        if (m_atlasNames.Count == 0)
        {
            return;
        }

        if (m_ForeGround1 != null)
        {
            m_ForeGround1.atlas = null;
            m_ForeGround1.gameObject.SetActive(false);
        }

        if (m_ForeGround2 != null)
        {
            m_ForeGround2.atlas = null;
            m_ForeGround2.gameObject.SetActive(false);
        }

        // The main foreground is cleared only when it no longer uses its original atlas, so the
        // default look stays intact.
        if (m_ForeGround != null && m_OriFGAtlas != m_ForeGround.atlas)
        {
            m_ForeGround.atlas = null;
            m_ForeGround.gameObject.SetActive(false);
        }

        // Same rule for the background button: only a loaded atlas is detached, and its state
        // sprite names are cleared with it.
        if (m_RoomBG != null && m_RoomBG.target.atlas != m_OriBGAtlas)
        {
            m_RoomBG.target.atlas = null;
            m_RoomBG.normalSprite = null;
            m_RoomBG.hoverSprite = null;
            m_RoomBG.pressedSprite = null;
            m_RoomBG.target.gameObject.SetActive(false);
            m_RoomBG.gameObject.SetActive(false);
        }

        // One release per recorded entry, so an atlas requested twice is released twice.
        int atlasCount = m_atlasNames.Count;
        for (int i = 0; i < atlasCount; ++i)
        {
            UIAtlasLoader.ReleaseUIAtlas(m_atlasNames[i]);
        }

        m_atlasNames.Clear();

        // The effect object is released but the reference is kept; RefreshEffect releases it again
        // before replacing it.
        if (m_CreatEffectPre != null)
        {
            m_CreatEffectPre.ReleaseItem();
        }
    }

    /// <summary>
    /// Shows the info widgets of a valid entry; the status sprite is hidden here even when a room
    /// has started, and every player slot is shown regardless of capacity.
    /// </summary>
    public void ShowRoom()
    { // 显示房间脚本
        if (m_bValid)
        { // 有效
            m_RoomID.gameObject.SetActive(true); // 房间信息显示
            m_RoomName.gameObject.SetActive(true);
            m_RoomLock.gameObject.SetActive(m_bHasLock);
            m_RoomStatus.gameObject.SetActive(false);
            m_RoomMode.gameObject.SetActive(true);
            for (int i = 0; i < m_RoomPlayer.Length; ++i)
            {
                m_RoomPlayer[i].gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Restores the cached foreground, clears both overlay foregrounds and the background, and
    /// shows the three separate text backgrounds instead of the combined one.
    /// </summary>
    void SetRoomStyleNormal()
    {
        SetAtals(m_ForeGround, m_OriFGAtlas, m_OriFGSpriteName);
        SetAtals(m_ForeGround1, null, null);
        SetAtals(m_ForeGround2, null, null);   
        SetRoomItemBackground(m_OriBGAtlas, m_OriBGSpriteName, m_OriBGScale);

        if (m_RoomNameBackground != null && m_NumberBackground != null
            && m_ModeBackground != null && m_TxtBackground != null)
        {
            ShowSprites(true, m_RoomNameBackground.gameObject,
                m_NumberBackground.gameObject, m_ModeBackground.gameObject);
            ShowSprites(false, m_TxtBackground.gameObject);
        }
    }

    /// <summary>
    /// Coroutine that applies the VIP style for the room's rank in four layers: first overlay
    /// foreground, second overlay foreground, background, then the combined text background, each
    /// loaded on demand.
    /// </summary>
    private IEnumerator SetRoomItemVIPStyle(RoomBriefInfo roomInfo)
    {
        CVIPRoomStyleInfo styleInfo = StaticData.EffectInfoMgr.GetRoomVIPStyleByLevel(roomInfo.m_vipRank);

        if (styleInfo != null)
        {
            // The main foreground is reset first, so a badge foreground from an earlier use does
            // not stay under the VIP overlays.
            SetAtals(m_ForeGround, m_OriFGAtlas, m_OriFGSpriteName);
            string strAtlasName = styleInfo.m_Foreground.m_AtalasName;

            if (!string.IsNullOrEmpty(strAtlasName))
            {
                UIAtlas foregroundAtlas = null;
                // Recorded before loading so ReleaseAtlas frees it even if the load fails.
                m_atlasNames.Add(strAtlasName);
                IEnumerator itor = UIAtlasLoader.LoadUIAtlasAsync(strAtlasName);
                // Drains the loader inline, yielding one frame per step, so the atlas is ready
                // when GetUIAtlas is called below.
                while (itor.MoveNext())
                {
                    yield return null;
                }

                foregroundAtlas = (UIAtlas)UIAtlasLoader.GetUIAtlas(strAtlasName);

                if (foregroundAtlas != null)
                {
                    SetAtals(m_ForeGround1, foregroundAtlas, styleInfo.m_Foreground.m_SpriteName);
                    UIUtils.SetActive(m_ForeGround1, true);
                }
                else
                {
                    // On load failure the first overlay falls back to the original foreground
                    // sprite.
                    SetAtals(m_ForeGround1, m_OriFGAtlas, m_OriFGSpriteName);
                    Debug.LogError("Load lobby room item atlas failed." +
                    "Foreground atlas is null.VIP rank=" + roomInfo.m_vipRank);
                }
            }
            else
            {
                SetAtals(m_ForeGround1, m_OriFGAtlas, m_OriFGSpriteName);
            }

            strAtlasName = styleInfo.m_Foreground2.m_AtalasName;

            if (!string.IsNullOrEmpty(strAtlasName))
            {
                UIAtlas foregroundAtlas = null;
                m_atlasNames.Add(strAtlasName);
                IEnumerator itor = UIAtlasLoader.LoadUIAtlasAsync(strAtlasName);
                while (itor.MoveNext())
                {
                    yield return null;
                }

                foregroundAtlas = (UIAtlas)UIAtlasLoader.GetUIAtlas(strAtlasName);

                if (foregroundAtlas != null)
                {
                    SetAtals(m_ForeGround2, foregroundAtlas, styleInfo.m_Foreground2.m_SpriteName);
                    UIUtils.SetActive(m_ForeGround2, true);
                }
                else
                {
                    // On load failure the second overlay is cleared instead, while with no atlas
                    // name below it shows the original foreground.
                    SetAtals(m_ForeGround2, null, null);
                    Debug.LogError("Load lobby room item atlas failed." +
                        "Foreground atlas is null.VIP rank=" + roomInfo.m_vipRank);
                }
            }
            else
            {
                SetAtals(m_ForeGround2, m_OriFGAtlas, m_OriFGSpriteName);
            }

            strAtlasName = styleInfo.m_Background.m_AtalasName;
            if (!string.IsNullOrEmpty(strAtlasName))
            {
                UIAtlas backgroundAtlas = null;
                m_atlasNames.Add(strAtlasName);
                IEnumerator itor = UIAtlasLoader.LoadUIAtlasAsync(strAtlasName);
                while (itor.MoveNext())
                {
                    yield return null;
                }

                backgroundAtlas = (UIAtlas)UIAtlasLoader.GetUIAtlas(strAtlasName);
                if (backgroundAtlas != null)
                {
                    // The two-argument overload keeps the scale SetAtals derives from the sprite,
                    // rather than the cached original scale.
                    SetRoomItemBackground(backgroundAtlas, styleInfo.m_Background.m_SpriteName);
                    if (m_RoomBG != null)
                    {
                        UIUtils.SetActive(m_RoomBG, true);
                        UIUtils.SetActive(m_RoomBG.target, true);
                    }
                }
                else
                {
                    SetRoomItemBackground(m_OriBGAtlas, m_OriBGSpriteName,
                        m_OriBGScale);
                    Debug.LogError("Load lobby room item atlas failed." +
                        "Background atlas is null. vip rank=" + roomInfo.m_vipRank);
                }
            }
            else
            {
                SetRoomItemBackground(m_OriBGAtlas, m_OriBGSpriteName,
                    m_OriBGScale);
            }

            strAtlasName = styleInfo.m_TxtBackground.m_AtalasName;
            if (!string.IsNullOrEmpty(strAtlasName))
            {
                UIAtlas txtBackground = null;
                m_atlasNames.Add(strAtlasName);
                IEnumerator itor = UIAtlasLoader.LoadUIAtlasAsync(strAtlasName);
                while (itor.MoveNext())
                {
                    yield return null;
                }
                txtBackground = (UIAtlas)UIAtlasLoader.GetUIAtlas(strAtlasName);

                // A loaded text background replaces the three separate backgrounds with one
                // combined sprite; the swap is skipped unless all four sprites are assigned.
                if (txtBackground != null)
                {
                    if (m_RoomNameBackground != null && m_NumberBackground != null
                    && m_ModeBackground != null && m_TxtBackground != null)
                    {
                        ShowSprites(false, m_RoomNameBackground.gameObject,
                            m_NumberBackground.gameObject, m_ModeBackground.gameObject);
                        ShowSprites(true, m_TxtBackground.gameObject);
                        m_TxtBackground.atlas = txtBackground;
                        m_TxtBackground.spriteName = styleInfo.m_TxtBackground.m_SpriteName;
                    }
                }
                else
                {
                    if (m_RoomNameBackground != null && m_NumberBackground != null
                        && m_ModeBackground != null && m_TxtBackground != null)
                    {
                        ShowSprites(true, m_RoomNameBackground.gameObject,
                            m_NumberBackground.gameObject, m_ModeBackground.gameObject);
                        ShowSprites(false, m_TxtBackground.gameObject);
                        Debug.LogError("Load lobby room item atlas failed." +
                            "Background atlas is null. vip rank=" + roomInfo.m_vipRank);
                    }
                }
            }
            else
            {
                if (m_RoomNameBackground != null && m_NumberBackground != null
                    && m_ModeBackground != null && m_TxtBackground != null)
                {
                    ShowSprites(true, m_RoomNameBackground.gameObject,
                        m_NumberBackground.gameObject, m_ModeBackground.gameObject);
                    ShowSprites(false, m_TxtBackground.gameObject);
                }
            }
        }
        else
        {
            // No style entry for this rank gives the default look.
            SetRoomStyleNormal();
        }


        yield return null;
    }

    /// <summary>
    /// Coroutine that applies a room badge style by id: main foreground, background, then the
    /// combined text background, each falling back to the original look when it has no atlas name
    /// or fails to load.
    /// </summary>
    private IEnumerator ChangeRoomItemFromRoomBadgeInfo(byte roomBadgeInfoID)
    {
        CRoomBadgeInfo pRoomBadgeInfo = StaticData.EffectInfoMgr.GetRoomBadgeInfoByID(roomBadgeInfoID);
        if (pRoomBadgeInfo != null)
        {
            //Foreground

            string strAtlasName = pRoomBadgeInfo.m_Foreground.m_AtalasName;
            if (!string.IsNullOrEmpty(strAtlasName))
            {
                UIAtlas foregroundAtlas = null;
                m_atlasNames.Add(strAtlasName);
                IEnumerator itor = UIAtlasLoader.LoadUIAtlasAsync(strAtlasName);
                while (itor.MoveNext())
                {
                    yield return null;
                }

                foregroundAtlas = (UIAtlas)UIAtlasLoader.GetUIAtlas(strAtlasName);

                if (foregroundAtlas != null)
                {
                    SetAtals(m_ForeGround, foregroundAtlas, pRoomBadgeInfo.m_Foreground.m_SpriteName);
                    UIUtils.SetActive(m_ForeGround, true);
                }
                else
                {
                    SetAtals(m_ForeGround, m_OriFGAtlas, m_OriFGSpriteName);
                    Debug.LogError("Load lobby room item atlas failed." +
                        "Foreground atlas is null.RoomBadgeInfoID=" + roomBadgeInfoID);
                }
            }
            else
            {
                SetAtals(m_ForeGround, m_OriFGAtlas, m_OriFGSpriteName);
            }

            strAtlasName = pRoomBadgeInfo.m_Background.m_AtalasName;
            if (!string.IsNullOrEmpty(strAtlasName))
            {
                UIAtlas backgroundAtlas = null;
                m_atlasNames.Add(strAtlasName);
                IEnumerator itor = UIAtlasLoader.LoadUIAtlasAsync(strAtlasName);
                while (itor.MoveNext())
                {
                    yield return null;
                }

                backgroundAtlas = (UIAtlas)UIAtlasLoader.GetUIAtlas(strAtlasName);

                if (backgroundAtlas != null)
                {
                    SetRoomItemBackground(backgroundAtlas, pRoomBadgeInfo.m_Background.m_SpriteName );
                    if (m_RoomBG != null)
                    {
                        UIUtils.SetActive(m_RoomBG, true);
                        UIUtils.SetActive(m_RoomBG.target, true);
                    }
                }
                else
                {
                    SetRoomItemBackground(m_OriBGAtlas, m_OriBGSpriteName, m_OriBGScale);
                    Debug.LogError("Load lobby room item atlas failed." +
                        "Background atlas is null.RoomBadgeInfoID=" + roomBadgeInfoID);
                }
            }
            else
            {
                SetRoomItemBackground(m_OriBGAtlas, m_OriBGSpriteName, m_OriBGScale);
            }

            strAtlasName = pRoomBadgeInfo.m_TxtBackground.m_AtalasName;
            if (!string.IsNullOrEmpty(strAtlasName))
            {
                UIAtlas txtBackground = null;
                m_atlasNames.Add(strAtlasName);
                IEnumerator itor = UIAtlasLoader.LoadUIAtlasAsync(strAtlasName);
                while (itor.MoveNext())
                {
                    yield return null;
                }

                txtBackground = (UIAtlas)UIAtlasLoader.GetUIAtlas(strAtlasName);

                if (txtBackground != null)
                {
                    ShowSprites(false,
                        m_RoomNameBackground.gameObject,
                        m_NumberBackground.gameObject, 
                        m_ModeBackground.gameObject);

                    ShowSprites(true, m_TxtBackground.gameObject);
                    m_TxtBackground.atlas = txtBackground;
                    m_TxtBackground.spriteName = pRoomBadgeInfo.m_TxtBackground.m_SpriteName;
                }
                else
                {
                    ShowSprites(true,
                        m_RoomNameBackground.gameObject,
                        m_NumberBackground.gameObject,
                        m_ModeBackground.gameObject);

                    ShowSprites(false, m_TxtBackground.gameObject);

                    Debug.LogError("Load lobby room item atlas failed." +
                        "Background atlas is null.RoomBadgeInfoID=" + roomBadgeInfoID);
                }
            }
            else
            {
                ShowSprites(true, m_RoomNameBackground.gameObject,
                        m_NumberBackground.gameObject,
                        m_ModeBackground.gameObject);

                ShowSprites(false, m_TxtBackground.gameObject);
            }
        }
        else
        {
            SetRoomStyleNormal();
        }

        // Both VIP overlay foregrounds are cleared after a badge is applied, so an earlier VIP
        // style does not show on top of the badge.
        SetAtals(m_ForeGround1, null, null);
        SetAtals(m_ForeGround2, null, null);

        yield return null;
    }

    /// <summary>
    /// Chooses whether the background is replaced by an animated prefab effect: four atlas and
    /// sprite pairs each select an entry of m_effectDic, and any other pair brings back the static
    /// background and foreground.
    /// </summary>
    void RefreshEffect(string strAtlasName,string spName)
    {
        // Nothing changes unless the dictionary, clip helper, background and foreground are all
        // assigned.
        if (m_effectDic != null && m_clip != null && m_bg != null && m_ForeGround != null)
        {
            // For a match the clip is started with TL/BR, the old effect is released before the
            // new one is created, and the static background and main foreground are hidden so the
            // effect is visible.
            if (strAtlasName == "zhuti" && spName == "zhuti_x_3")
            {
                m_clip.enabled = true;
                m_clip.InitItem(TL, BR);
                if (m_CreatEffectPre != null)
                    m_CreatEffectPre.ReleaseItem();
                m_CreatEffectPre = m_effectDic[TransfromRoomType.XingCheng];
                if (m_CreatEffectPre != null)
                    m_CreatEffectPre.CreateItemPrefab();

                m_bg.gameObject.SetActive(false);
                m_ForeGround.gameObject.SetActive(false);
            }
            else if (strAtlasName == "zhuti" && spName == "zhuti_x_5")
            {
                m_clip.enabled = true;
                m_clip.InitItem(TL, BR);
                if (m_CreatEffectPre != null)
                    m_CreatEffectPre.ReleaseItem();
                m_CreatEffectPre = m_effectDic[TransfromRoomType.HuoYan];
                if (m_CreatEffectPre != null)
                    m_CreatEffectPre.CreateItemPrefab();

                m_bg.gameObject.SetActive(false);
                m_ForeGround.gameObject.SetActive(false);
            }
            else if (strAtlasName == "pr_zhuti_xin" && spName == "zhuti_x_7")
            {
                m_clip.enabled = true;
                m_clip.InitItem(TL, BR);
                if (m_CreatEffectPre != null)
                    m_CreatEffectPre.ReleaseItem();
                m_CreatEffectPre = m_effectDic[TransfromRoomType.YunJing];
                if (m_CreatEffectPre != null)
                    m_CreatEffectPre.CreateItemPrefab();

                m_bg.gameObject.SetActive(false);
                m_ForeGround.gameObject.SetActive(false);
            }
            else if (strAtlasName == "pr_zhuti_xin" && spName == "zhuti_x_8")
            {
                m_clip.enabled = true;
                m_clip.InitItem(TL, BR);
                if (m_CreatEffectPre != null)
                    m_CreatEffectPre.ReleaseItem();
                m_CreatEffectPre = m_effectDic[TransfromRoomType.XiangSu];
                if (m_CreatEffectPre != null)
                    m_CreatEffectPre.CreateItemPrefab();

                m_bg.gameObject.SetActive(false);
                m_ForeGround.gameObject.SetActive(false);
            }
            else
            {
                // Any other pair turns the clip off, frees the effect and shows the static sprites
                // again.
                m_clip.enabled = false;
                if (m_CreatEffectPre != null)
                    m_CreatEffectPre.ReleaseItem();
                m_bg.gameObject.SetActive(true);
                m_ForeGround.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Background with an explicit scale, used when restoring the cached original so its original
    /// size returns as well.
    /// </summary>
    private void SetRoomItemBackground(UIAtlas atlas, string spritename, Vector3 scale)
    {
        SetRoomItemBackground(atlas, spritename);
        m_RoomBG.target.cachedTransform.localScale = scale;
    }

    /// <summary>
    /// Sets the background button's sprite and picks its depth; the effect is refreshed first, from
    /// the atlas name, and a null atlas is passed on as an empty name.
    /// </summary>
    private void SetRoomItemBackground(UIAtlas atlas, string spritename)
    {
        string strAtlasName = atlas != null ? atlas.name : string.Empty;

        RefreshEffect(strAtlasName, spritename);

        SetAtals(m_RoomBG.target, atlas, spritename);
        // All three button states get the same sprite so hovering or pressing keeps the chosen
        // background.
        m_RoomBG.normalSprite = spritename;
        m_RoomBG.hoverSprite = spritename;
        m_RoomBG.pressedSprite = spritename;

        // Atlases are compared by name: the original background sits at z = -6, any other atlas at
        // z = -3, and x and y are kept.
        if (m_OriBGAtlas != null)
        {
            if (m_OriBGAtlas.name == m_RoomBG.target.atlas.name)
            {
				Vector3 vec = m_RoomBG.target.transform.localPosition;
				m_RoomBG.target.transform.localPosition = new Vector3(vec.x, vec.y, -6);					
            }
            else
            {
				Vector3 vec = m_RoomBG.target.transform.localPosition;
                m_RoomBG.target.transform.localPosition = new Vector3(vec.x, vec.y, -3);
            }
        }
    }

    /// <summary>
    /// Assigns an atlas and sprite and resizes the sprite from them; passing null, null clears it.
    /// Scale is computed after assignment so it matches the new sprite.
    /// </summary>
    private void SetAtals(UISprite sprite, UIAtlas atl, string spriteName)
    {
        if (sprite != null)
        {
            sprite.atlas = atl;
            sprite.spriteName = spriteName;
            Vector3 scale = GlobalFunc.SpriteScale(sprite.atlas, sprite.spriteName);
            sprite.cachedTransform.localScale = scale;
        }
    }

    /// <summary>
    /// Shows or hides each given object; a null entry is logged and skipped, and the others are
    /// still handled.
    /// </summary>
    private void ShowSprites(bool display, params GameObject[] sprites)
    {
        int numOfSprites = sprites.Length;

        for (int i = 0; i < numOfSprites; ++i)
        {
            GameObject spirte = sprites[i];
            if (spirte != null)
            {
                spirte.SetActive(display);
            }
            else
            {
                Debug.LogError("LobbyUI_DRoomItem ShowSprites failed." +
                    "GameObject can not be null.");
            }
        }
    }

    // 通过房间信息更新房间，后台得到房间信息后，借用房间信息 更新房间信息
    public IEnumerator UpdateRoom(RoomBriefInfo roomInfo)
    {
        // Fills the entry from server room info; a null argument leaves it unchanged. Style
        // loading may take several frames, so the mode label and player icons are set only after
        // it finishes.
        if (roomInfo != null)
        { // 通过后台 获取房间信息
            m_bValid = true;
            m_bHasLock = roomInfo.m_bHasPwd;// 房间信息填入
            m_RoomLock.gameObject.SetActive(m_bHasLock);// 锁图标
            m_nRoomID = roomInfo.m_nRoomID;// 房间id
            // "D3" pads to at least three digits: 7 gives "007", 1234 stays "1234".
            m_RoomID.text = roomInfo.m_nRoomID.ToString("D3");
            m_RoomName.text = roomInfo.m_strRoomName;// 房间名字
            m_RoomStatus.gameObject.SetActive(roomInfo.m_bHasStart);
            m_TopSprite.gameObject.SetActive(roomInfo.m_bTop);// 置顶图标
            m_SpriteTenTimes.gameObject.SetActive(false);

            // A nonzero badge id takes priority over VIP rank; a room with neither gets the
            // default style.
            if (roomInfo.m_nRoomColor > 0)
            {
                IEnumerator itor = ChangeRoomItemFromRoomBadgeInfo(roomInfo.m_nRoomColor);
                while (itor.MoveNext())
                {
                    yield return null;
                }                
            }
            else
            {
                if (roomInfo.m_vipRank > 0)
                {
                    IEnumerator itor = SetRoomItemVIPStyle(roomInfo);
                    while (itor.MoveNext())
                    {
                        yield return null;
                    }
                }
                else
                {
                    SetRoomStyleNormal();
                }
            }

            // The mode name comes from static model data for the room's mode id.
            m_RoomMode.text = StaticData.ModelDataMgr.GetModelByID(roomInfo.m_nModeID).m_strModelName;// 房间模式

            SetRoomPlayerSex(roomInfo.m_szPlayerSex, roomInfo.m_nRoomCapacity); // 房间男女 房间人数 
        }
    }

    // 通过灯塔 得到房间信息 更新房间
    public void UpdateLanternRoom(LanternRoomBriefInfo roomInfo)
    {
        // Fills the entry from lantern room info; unlike UpdateRoom it does not restyle the
        // background and shows a zone-stage label instead of a mode name.
        if (roomInfo != null)
        {  // 房间房信息 灯塔
            m_bValid = true;
            m_bHasLock = roomInfo.m_bHasPwd;
            m_RoomLock.gameObject.SetActive(m_bHasLock);// 是否有房间的钥匙
            m_nRoomID = roomInfo.m_nRoomID;// 房间id
            m_RoomID.text = roomInfo.m_nRoomID.ToString("D3"); // 前面补零
            m_RoomName.text = roomInfo.m_strRoomName;//房名

            // The status sprite shows for a started room and also for a single room.
            if ( roomInfo.m_bHasStart || roomInfo.m_bSingle )
            {
                m_RoomStatus.gameObject.SetActive(true);
            }
            else
            {
                m_RoomStatus.gameObject.SetActive(false);
            }
           
            m_TopSprite.gameObject.SetActive(roomInfo.m_bTop);
            // The ten-times sprite follows the room flag here, while UpdateRoom always hides it.
            m_SpriteTenTimes.gameObject.SetActive(roomInfo.m_bTenTimes);

            // Stage id is folded into 1..18: stage 20 gives 2, stage 36 gives 0 and becomes 18.
            byte stageID = (byte)(roomInfo.m_nStageID % 18);
            if (stageID == 0)
            {
                stageID = (byte)18;
            }

            // Example: zone 3 and stage 20 give the label "3-2".
            m_RoomMode.text = roomInfo.m_nZoneID.ToString() + "-" + stageID.ToString();

            SetRoomPlayerSex(roomInfo.m_szPlayerSex, roomInfo.m_nRoomCapacity);
        }
    }

    // 房间人数
    private void SetRoomPlayerSex(byte[] playerSexArray, byte capacity)
    {
        // Slots are filled left to right: occupied seats first, then empty places up to capacity,
        // and the rest are hidden. Example: sexes {1, 0, 2}, capacity 4 and six slots give slot 0
        // "dating_nan", slot 1 "dating_nv", slots 2 and 3 "dating_huiren", and slots 4 and 5
        // hidden.
        int idx = 0;
        for (int i = 0; i < playerSexArray.Length; ++i)
        {
            // Only codes 1 and 2 take a slot; any other value is skipped without advancing idx.
            if (playerSexArray[i] == 1)
            {
                m_RoomPlayer[idx].gameObject.SetActive(true);
                m_RoomPlayer[idx].spriteName = "dating_nan";
                Vector3 oldpos = m_RoomPlayer[idx].transform.localPosition;
                m_RoomPlayer[idx].transform.localPosition = new Vector3(oldpos.x, -8f, oldpos.z);
                // The scale is read from the atlas sprite after spriteName is set, so each icon
                // takes the pixel size of its new sprite.
                UIAtlas.Sprite sp = m_RoomPlayer[idx].GetComponent<UISprite>().GetAtlasSprite();
                m_RoomPlayer[idx].transform.localScale = new Vector3(sp.inner.width, sp.inner.height, 1);
                idx++;
            }
            else if (playerSexArray[i] == 2)
            {
                m_RoomPlayer[idx].gameObject.SetActive(true);
                m_RoomPlayer[idx].spriteName = "dating_nv";
                Vector3 oldpos = m_RoomPlayer[idx].transform.localPosition;
                m_RoomPlayer[idx].transform.localPosition = new Vector3(oldpos.x, -8f, oldpos.z);
                UIAtlas.Sprite sp = m_RoomPlayer[idx].GetComponent<UISprite>().GetAtlasSprite();
                m_RoomPlayer[idx].transform.localScale = new Vector3(sp.inner.width, sp.inner.height, 1);
                idx++;
            }
        }

        // idx continues from the occupied count, so empty places follow the players directly.
        for (; idx < m_RoomPlayer.Length; ++idx)
        {
            if (idx < capacity)
            {
                m_RoomPlayer[idx].gameObject.SetActive(true);
                m_RoomPlayer[idx].spriteName = "dating_huiren";
                Vector3 oldpos = m_RoomPlayer[idx].transform.localPosition;
                // Empty-place icons sit at y = -9.3 rather than -8 used for player icons.
                m_RoomPlayer[idx].transform.localPosition = new Vector3(oldpos.x, -9.3f, oldpos.z);
                UIAtlas.Sprite sp = m_RoomPlayer[idx].GetComponent<UISprite>().GetAtlasSprite();
                m_RoomPlayer[idx].transform.localScale = new Vector3(sp.inner.width, sp.inner.height, 1);
            }
            else
            {
                m_RoomPlayer[idx].gameObject.SetActive(false);
            }
        }
    }

    // 释放房间
    public void ClearRoom()
    {
        // Only marks the entry invalid and blanks its id and name; the other widgets, the style
        // and the loaded atlases stay until the item is disabled.
        m_bValid = false;
        m_RoomID.text = string.Empty;
        m_RoomName.text = string.Empty;
    }

    /// <summary>
    /// Releasing on disable frees this entry's atlases and effect whenever it is hidden or
    /// deactivated.
    /// </summary>
    void OnDisable()
    {
        ReleaseAtlas();
    }

    // 设置控制
    public void SetControl(LobbyUI_Ctrl control)
    {
        m_LobbyCtrl = control;
    }

    // 点击加入房间
    void OnRoomClick()
    {
        if (m_bValid) // 若为true
        {
            // Needs SetControl to have been called; the request carries the id from the last
            // update.
            m_LobbyCtrl.RequestTryEnterRoom(m_nRoomID);
        }
    }

    /// <summary>
    /// Turns the background 180 degrees about the y axis, mirroring it horizontally.
    /// </summary>
    public void SetBackgroundToRight()
    {
        m_RoomBG.target.cachedTransform.localRotation = Quaternion.Euler(Vector3.up * 180);
    }
}
