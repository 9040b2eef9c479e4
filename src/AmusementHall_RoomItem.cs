/*
 * Shows one room cell. UpdateRoom fills the id, name, scene, lock and guest icons, then picks a
 * background: the VIP style when the scene has a VIP rank, the theme style when the room has a
 * color, and otherwise the normal background. RefreshEffect then replaces four specific theme
 * sprites with effect prefabs clipped to TL and BR, so TL and BR must be set before it runs. Every
 * atlas loaded is recorded and released in OnDisable. OnHideItem clears the cell's contents.
 */
using System.Collections.Generic;
using System.Collections;

using UnityEngine;

using LoveDance.Client.Network.Amusement;
using LoveDance.Client.Data.Amusement;
using LoveDance.Client.Data;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Transform;
using LoveDance.Client.Loader;

/// <summary>
/// 娱乐场房间
/// </summary>
public class AmusementHall_RoomItem : DragpanelItem
{
    /// <summary>
    /// These concrete subclasses let Unity serialize the generic key-value types, since it does not
    /// serialize open generic classes directly.
    /// </summary>
    [System.Serializable]
    private class CreatePrefabKVP : SerializableKVP<TransfromRoomType, CreatePrefab>
    { }
    
    [System.Serializable]
    private class CreatePrefabDic : SerializableDictionary<TransfromRoomType, CreatePrefab, CreatePrefabKVP>
    { }

    /// <summary>
    /// 房间ID标签
    /// </summary>
    [SerializeField]
    private UILabel m_RoomIDLabel;

    /// <summary>
    /// 房间名标签
    /// </summary>
    [SerializeField]
    private UILabel m_RoomName;

    /// <summary>
    /// 场景名标签
    /// </summary>
    [SerializeField]
    private UILabel m_SceneName;

    /// <summary>
    /// 锁状态
    /// </summary>
    [SerializeField]
    private UISprite m_LockSprite;

    /// <summary>
    /// 有人图标组
    /// </summary>
    [SerializeField]
    private UISprite[] m_GuestSprite;

    /// <summary>
    /// 发送消息的控件
    /// </summary>
    [SerializeField]
    private UIButtonMessage m_Button;

    /// <summary>
    /// 非主题房的背景容器
    /// </summary>
    [SerializeField]
    private GameObject m_BgNormal;

    /// <summary>
    /// 主题房的背景
    /// </summary>
    [SerializeField]
    private UISprite m_BgTheme;

    /// <summary>
    /// The two VIP icons are shown only by the VIP style path.
    /// </summary>
    [SerializeField]
    private UISprite m_vipIcon;
    [SerializeField]
    private UISprite m_vipIcon2;


    /// <summary>
    /// 房间背景中使用的预制现
    /// </summary>
    [SerializeField]
    CreatePrefabDic m_effectDic;

    /// <summary>
    /// 剪裁组件
    /// </summary>
    [SerializeField]
    private DragablePanelItemShow m_clip;

    /// <summary>
    /// 是有锁
    /// </summary>
    private bool m_bHasLock = false;
    /// <summary>
    /// 房间ID
    /// </summary>
    public uint m_nRoomID = 0;

    /// <summary>
    /// Names of the atlases this item has loaded, in load order, kept so that ReleaseAtlas can
    /// release each one.
    /// </summary>
    private List<string> mStrAtlas = new List<string>();

    /// <summary>
    /// 当前使用的生成器组件
    /// </summary>
    private CreatePrefab m_CreatEffectPre = null;

    /// <summary>
    /// 左上角位置信息
    /// </summary>
    public Vector3 TL
    {
        get;
        set;
    }

    /// <summary>
    /// 右下角位置信息
    /// </summary>
    public Vector3 BR
    {
        get;
        set;
    }

    /// <summary>
    /// 释放时清理图集
    /// </summary>
    void OnDisable()
    {
        // Disabling the item gives back every atlas it loaded.
        ReleaseAtlas();
    }

    public override void OnHideItem()
    {
        // A hidden cell is cleared to the blank state.
        ClearRoom();
    }

    /// <summary>
    /// 更新房间
    /// </summary>
    /// <param name="roomInfo">房间信息</param>
    /// <returns></returns>
    public IEnumerator UpdateRoom(AmusementRoomBrief roomInfo, int nRoomID)
    {
        // With null info nothing changes and the coroutine ends at once.
        if (roomInfo != null)
        {
            m_bHasLock = roomInfo.m_HasPwd;
            m_LockSprite.gameObject.SetActive(m_bHasLock);
            m_nRoomID = roomInfo.m_RoomID;
            // -1 means show the server room id; otherwise the given number is shown. D3 pads to
            // three digits: 7 gives "007", and 1234 stays "1234".
            if (nRoomID == -1)
            {
                m_RoomIDLabel.text = roomInfo.m_RoomID.ToString("D3");
            }
            else
            {
                m_RoomIDLabel.text = nRoomID.ToString("D3");
            }
            
            m_RoomName.text = roomInfo.m_RoomName;

            string strScene = string.Empty;
            AmusementSceneData sceneInfo = null;
            // The catwalk flag selects which scene table the room's scene id is looked up in.
            if (roomInfo.m_isCatWalk)
            {
                sceneInfo = AmusementMgr.GetCrossLineAmusementSceneByID(roomInfo.m_Scene);
            }
            else
            {
                sceneInfo = AmusementMgr.GetNoCrossLineAmusementSceneByID(roomInfo.m_Scene);
            }

            if (sceneInfo != null)
            {
                strScene = sceneInfo.m_SceneName;
            }
            m_SceneName.text = strScene;

            // Male icons fill first, then female, then empty up to capacity. With 2 males, 1
            // female and capacity 4, indices 0 and 1 are male, 2 is female, 3 is empty, and 4 and
            // above are hidden.
            int maleLastIndex = roomInfo.GetCountBySex(Sex_Type.Male);
            ShowSexList(maleLastIndex, maleLastIndex + roomInfo.GetCountBySex(Sex_Type.Female), roomInfo.m_nCapacity);

            //显示房间背景样式
            if (sceneInfo != null && sceneInfo.m_vipRank > 0)
            {
                // The VIP style takes precedence over the room color when both apply.
                IEnumerator itor = RfreshRoomVIPStyle(sceneInfo);
                while (itor.MoveNext())
                {
                    yield return null;
                }
            }
            else if (roomInfo.m_Color > 0)
            {
                IEnumerator itor = RoomItemThemeInfo(roomInfo.m_Color);
                while (itor.MoveNext())
                {
                    yield return null;
                }
            }
            else
            {
                // Neither VIP nor theme applies, so the plain background is shown with both VIP
                // icons hidden.
                UIUtils.SetActive(m_BgNormal, true);
                UIUtils.SetActive(m_vipIcon, false);
                UIUtils.SetActive(m_vipIcon2, false);
            }

            // Runs after the background is chosen, because it decides from the atlas and sprite
            // now on m_BgTheme.
            RefreshEffect();
        }
    }

    private IEnumerator RfreshRoomVIPStyle(AmusementSceneData sceneInfo)
    {
        if (sceneInfo == null)
            yield break;

        // The scene's VIP rank, cast to uint, serves as the style id.
        AmusementVIPRoomStyle styleInfo = AmusementMgr.GetVIPRoomStyleInfoByID((uint)sceneInfo.m_vipRank);
        if (styleInfo == null)
            yield break;


        string strAtlasName = styleInfo.BackgroundAtlas;
        if (!string.IsNullOrEmpty(strAtlasName))
        {
            IEnumerator itor = null;
            UIAtlas atlas = null;

            //加载并设置背景图集
            AddAtlas(strAtlasName);
            // The atlas is recorded before loading, so ReleaseAtlas still releases it if the item
            // is disabled mid-load. The load iterator is stepped one frame at a time before the
            // atlas is fetched.
            itor = UIAtlasLoader.LoadUIAtlasAsync(strAtlasName);
            while (itor.MoveNext())
            {
                yield return null;
            }

            atlas = UIAtlasLoader.GetUIAtlas(strAtlasName) as UIAtlas;
            // If the atlas did not load, the previous background stays as it was.
            if (atlas != null && null != m_BgTheme)
            {
                m_BgTheme.atlas = atlas;
                m_BgTheme.spriteName = styleInfo.BackgroundSprite;
                var spriteScale = GlobalFunc.SpriteScale(m_BgTheme.atlas, m_BgTheme.spriteName);
                m_BgTheme.cachedTransform.localScale = spriteScale;

                m_BgNormal.SetActive(false);
                m_BgTheme.gameObject.SetActive(true);
            }

        }

        // The foreground is handled on its own, so a failed background does not stop the VIP icons
        // from appearing.
        strAtlasName = styleInfo.ForegroundAtlas;
        if (!string.IsNullOrEmpty(strAtlasName))
        {
            IEnumerator itor = null;
            UIAtlas atlas = null;

            //加载并设置vip标识
            AddAtlas(strAtlasName);
            itor = UIAtlasLoader.LoadUIAtlasAsync(strAtlasName);
            while (itor.MoveNext())
            {
                yield return null;
            }

            atlas = UIAtlasLoader.GetUIAtlas(strAtlasName) as UIAtlas;
            // All four references are required; if any is missing, the icons stay hidden.
            if (atlas != null && m_vipIcon != null && m_vipIcon2 != null && m_BgNormal != null)
            {
                m_vipIcon.atlas = atlas;
                m_vipIcon2.atlas = atlas;
                m_vipIcon.spriteName = styleInfo.ForegroundSprite;
                m_vipIcon2.spriteName = styleInfo.ForegroundSprite2;

                //设置大小
                var spriteScale = GlobalFunc.SpriteScale(m_vipIcon.atlas, m_vipIcon.spriteName);
                m_vipIcon.cachedTransform.localScale = spriteScale;
                m_vipIcon.gameObject.SetActive(true);

                spriteScale = GlobalFunc.SpriteScale(m_vipIcon2.atlas, m_vipIcon2.spriteName);
                m_vipIcon2.cachedTransform.localScale = spriteScale;
                m_vipIcon2.gameObject.SetActive(true);

                m_BgNormal.SetActive(false);
            }

        }
    }

    /// <summary>
    /// 主题房间
    /// </summary>
    /// <param name="color"></param>
    private IEnumerator RoomItemThemeInfo(byte color)
    {
        // The room's color byte is the key into the theme style table.
        AmusementStyleInfo styleInfo = StaticData.TransfomrInfoMgr.GetStyleInfo(color);
        if (styleInfo != null)
        {
            string strAtlasName = styleInfo.BackgroundAtlas;
            if (!string.IsNullOrEmpty(strAtlasName))
            {
                AddAtlas(strAtlasName);
                IEnumerator itor = UIAtlasLoader.LoadUIAtlasAsync(strAtlasName);
                while (itor.MoveNext())
                {
                    yield return null;
                }

                UIAtlas atlas = UIAtlasLoader.GetUIAtlas(strAtlasName) as UIAtlas;
                if (atlas != null)
                {
                    m_BgTheme.atlas = atlas;
                    m_BgTheme.spriteName = styleInfo.BackgroundSprite;
                    var spriteScale = GlobalFunc.SpriteScale(m_BgTheme.atlas, m_BgTheme.spriteName);
                    m_BgTheme.cachedTransform.localScale = spriteScale;

                    m_BgNormal.SetActive(false);
                    m_BgTheme.gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Each call adds an entry, so an atlas loaded twice is listed, and later released, twice.
    /// </summary>
    private void AddAtlas(string str)
    {
        mStrAtlas.Add(str);
    }

    private void ReleaseAtlas()
    {
        // If nothing was loaded, the sprites and any effect prefab are left untouched.
        if (mStrAtlas.Count == 0 )
            return ;
        

        // Sprites drop their atlas references before the atlases are released.
        if (null != m_BgTheme)
        {
            m_BgTheme.atlas = null ;
            m_BgTheme.gameObject.SetActive(false);
        }

        if (null != m_vipIcon)
        {
            m_vipIcon.atlas = null;
            m_vipIcon.gameObject.SetActive(false);
        }

        if (null != m_vipIcon2)
        {
            m_vipIcon2.atlas = null;
            m_vipIcon2.gameObject.SetActive(false);
        }
        
        for (int i = 0 ; i < mStrAtlas.Count; i++)
        {
            UIAtlasLoader.ReleaseUIAtlas(mStrAtlas[i]);
        }

        mStrAtlas.Clear();


        if (m_CreatEffectPre != null)
        {
            // Any active background prefab is released together with the atlases.
            m_CreatEffectPre.ReleaseItem();
        }
    }
    
    private void RefreshEffect()
    {
        // Four sprites of one atlas are replaced by effect prefabs: sprites 1 to 4 map to
        // XingCheng, HuoYan, YunJing and XiangSu. Any other background turns clipping off and
        // releases the previous prefab.
        if (m_effectDic != null && m_clip != null && m_BgTheme != null)
        {
            string strAtlasName = m_BgTheme.atlas != null ? m_BgTheme.atlas.name : string.Empty;
            string strSpriteName = m_BgTheme.spriteName;

            if (strAtlasName == "pr_zhuti_kf" && strSpriteName == "zhuti_kf_di_1")
            {
                //检查是否应该剪裁
                m_clip.enabled = true;
                // Clipping uses the TL and BR corners, so these must be set before this call.
                m_clip.InitItem(TL, BR);

                //显示背景预制体，直接代替
                m_CreatEffectPre = m_effectDic[TransfromRoomType.XingCheng];
                if (m_CreatEffectPre != null)
                {
                    m_CreatEffectPre.CreateItemPrefab();
                }

                // The prefab stands in for the sprite, so the sprite is hidden.
                m_BgTheme.gameObject.SetActive(false);
                return;
            }
            else if (strAtlasName == "pr_zhuti_kf" && strSpriteName == "zhuti_kf_di_2")
            {
                //检查是否应该剪裁
                m_clip.enabled = true;
                m_clip.InitItem(TL, BR);

                //显示背景预制体，直接代替
                m_CreatEffectPre = m_effectDic[TransfromRoomType.HuoYan];
                if (m_CreatEffectPre != null)
                {
                    m_CreatEffectPre.CreateItemPrefab();
                }

                m_BgTheme.gameObject.SetActive(false);
                return;
            }
            else if (strAtlasName == "pr_zhuti_kf" && strSpriteName == "zhuti_kf_di_3")
            {
                //检查是否应该剪裁
                m_clip.enabled = true;
                m_clip.InitItem(TL, BR);

                //显示背景预制体，直接代替
                m_CreatEffectPre = m_effectDic[TransfromRoomType.YunJing];
                if (m_CreatEffectPre != null)
                {
                    m_CreatEffectPre.CreateItemPrefab();
                }

                m_BgTheme.gameObject.SetActive(false);
                return;
            }
            else if (strAtlasName == "pr_zhuti_kf" && strSpriteName == "zhuti_kf_di_4")
            {
                //检查是否应该剪裁
                m_clip.enabled = true;
                m_clip.InitItem(TL, BR);

                //显示背景预制体，直接代替
                m_CreatEffectPre = m_effectDic[TransfromRoomType.XiangSu];
                if (m_CreatEffectPre != null)
                {
                    m_CreatEffectPre.CreateItemPrefab();
                }

                m_BgTheme.gameObject.SetActive(false);
                return;
            }
            else
            {
                // Clipping is needed only for the effect prefabs.
                m_clip.enabled = false;

                //普通切换时，停止使用当前组件
                if (m_CreatEffectPre != null)
                {
                    m_CreatEffectPre.ReleaseItem();
                }

                // m_BgTheme is reactivated on this path even when its atlas is null.
                m_BgTheme.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 清理房间
    /// </summary>
    public void ClearRoom()
    {
        // Resets the cell to blank: id 0 so a click on it carries no room, no lock, no guests,
        // normal background, no VIP icons.
        m_bHasLock = false;
        m_nRoomID = 0;
        m_RoomIDLabel.text = string.Empty;
        m_RoomName.text = string.Empty;
        m_LockSprite.gameObject.SetActive(false);
        CommonFunc.ForEach(m_GuestSprite, delegate(UISprite spr)
        {
            UIUtils.SetActive(spr, false);
        });

        m_BgNormal.SetActive(true);
        m_BgTheme.atlas = null;
        UIUtils.SetActive(m_BgTheme, false);

        UIUtils.SetActive(m_vipIcon, false);
        UIUtils.SetActive(m_vipIcon2, false);

        // With the atlas now null, this takes the non-effect path, turning off clipping and
        // releasing any prefab.
        RefreshEffect();
    }

    /// <summary>
    /// 设置按钮的目标事件
    /// </summary>
    /// <param name="control"></param>
    public void SetButtonTarget(AmusementHall_Control control)
    {
        if (m_Button != null)
        {
            // Clicks are routed to the control, whose OnClickRoom reads m_nRoomID from this item.
            m_Button.target = control.gameObject;
        }
    }

	void Start ()
	{
        // Applies the shared font to this item's labels once it starts.
        GlobalFunc.SetFont(gameObject);
	}

    /// <summary>
    /// 显示人数的情况
    /// </summary>
    private void ShowSexList(int maleLastIndex, int femaleLastIndex, int capacity)
    {
        bool bShow = false;
        UISprite spr = null;
        // A null sprite array gives a count of 0, so nothing is shown; null entries are skipped.
        for (int i = 0, count = m_GuestSprite == null ? 0 : m_GuestSprite.Length; i < count; i++)
        {
            spr = m_GuestSprite[i];

            if (spr == null)
                continue;

            bShow = true;
            if (i < maleLastIndex)
                UIUtils.SpriteShow(spr, "t_nan01");
            else if (i < femaleLastIndex)
                UIUtils.SpriteShow(spr, "t_nv01");
            else if (i < capacity)
                UIUtils.SpriteShow(spr, "t_wu");
            else 
                bShow = false;
            // Slots at or beyond capacity are hidden.
            UIUtils.SetActive(spr, bShow);
        }
    }
}
