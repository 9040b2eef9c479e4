/*
 * Fills and handles the grid of song modes in the selection window. The ModeList asks the model
 * data for the Super or Base list and hands it to the draggable grid. The grid passes each
 * CModelInfo to a ModeItem through RefreshItem. Items load their icons only when the
 * "UI_MusicChoose_LoadModeAtlas" message is broadcast true, and show the default texture when it
 * is false. A click on an item goes through the list to MusicChooseUI_Control.OnModeChange and
 * then hides the mode panel.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Data.Model;
using LoveDance.Client.Data;
using LoveDance.Client.Loader;
using UnityEngine;

public class MusicChooseUI_ModeItem : DragablePanelItemBase
{
    [SerializeField]
    private UITexture m_ModeIcon;
    [SerializeField]
    private GameObject m_LoadingTexture;    
    [SerializeField]
    private Texture2D m_DefaultTex;

    private SongMode m_SongMode;
    private string m_ModeName = string.Empty;
    /// <summary>
    /// Icon name of the mode before the last InitMode, kept so its loaded icon can be released on
    /// the next atlas load.
    /// </summary>
    private string m_strLastModeName = string.Empty;
    /// <summary>
    /// Mode shown now; LoadIconFinish reads its icon name rather than the key passed back by the
    /// loader.
    /// </summary>
    private CModelInfo m_ModeInfo;
    private MusicChooseUI_ModeList m_Control;

    public SongMode Mode
    {
        get { return m_SongMode; }
    }

    public string ModeName
    {
        get { return m_ModeName; }
    }

    private void Awake()
    {
        // The listener lives as long as the item; OnDestroy removes it.
        Messenger<bool>.AddListener("UI_MusicChoose_LoadModeAtlas", LoadModeAtlas);
    }

    private void OnDestroy()
    {
        Messenger<bool>.RemoveListener("UI_MusicChoose_LoadModeAtlas", LoadModeAtlas);
    }

    public override void RefreshItem()
    {
        // The grid's data for this cell is expected to be a CModelInfo.
        CModelInfo modeInfo = m_ItemUIData as CModelInfo;
        InitMode(modeInfo);
    }

    public void ShowDefaultMode()
    {
        if (m_DefaultTex != null)
        {
            m_ModeIcon.gameObject.SetActive(true);
            m_ModeIcon.mainTexture = m_DefaultTex;
        }
    }

    public void InitMode(CModelInfo modeInfo)
    {
        // Records the icon of the mode being replaced before overwriting it; modeInfo must not be
        // null because its fields are read directly.
        m_strLastModeName = m_ModeInfo != null ? m_ModeInfo.m_strChooseMusicIcon : string.Empty;
        m_SongMode = (SongMode)modeInfo.m_nModelID;
        m_ModeName = modeInfo.m_strModelName;
        m_ModeInfo = modeInfo;
    }

    private void LoadModeAtlas(bool isLoad)
    {
        // Releases the icon of the mode this cell showed before its last InitMode, passing the
        // same callback used to load it.
        if (!string.IsNullOrEmpty(m_strLastModeName))
        {
            IconLoader.ReleaseTexture(m_strLastModeName, LoadIconFinish);
        }
        // True starts an async load of the current mode's icon; false shows the default texture,
        // or hides the icon if there is none.
        if (isLoad)
        {
            SetSpriteIcon();
        }
        else
        {
            UIUtils.SetTextureMainTexture(m_ModeIcon, m_DefaultTex);
            m_ModeIcon.gameObject.SetActive(m_DefaultTex != null);
        }
    }

    private void EnableLoadingTexture(bool isEnable)
    {
        if (m_LoadingTexture != null)
        {
            m_LoadingTexture.SetActive(isEnable);
        }
    }

    /// <summary>
    /// 图标加载完成后的回调函数
    /// </summary>
    /// <param name="strKey">图标键值</param>
    private void LoadIconFinish(string strKey)
    {
        if (m_ModeInfo != null)
        {
            if (m_ModeIcon != null)
            {
                // If the cell was given another mode before the load finished, this looks up that
                // newer mode's icon, which may not be loaded yet and so falls back to the default.
                Texture texture = IconLoader.GetTexture(m_ModeInfo.m_strChooseMusicIcon);
                if (texture != null)
                {
                    m_ModeIcon.gameObject.SetActive(true);
                    m_ModeIcon.mainTexture = texture;
                    m_ModeIcon.cachedTransform.localScale = CommonFunc.GetTextureScale(texture);
                }
                else
                {
                    UIUtils.SetTextureMainTexture(m_ModeIcon, m_DefaultTex);
                    m_ModeIcon.gameObject.SetActive(m_DefaultTex != null);
                }
            }
            else
            {
                Debug.LogError(@"MusicChooseUI_ModeItem loadIcon failed. ModeIcon can not be null." + m_ModeInfo.m_strChooseMusicIcon);
            }
        }
        else
        {
            Debug.LogError(@"MusicChooseUI_ModeItem loadIcon callback execute failed. ModelInfo can not be null.");
        }

        // The loading indicator is hidden on every path, including the error paths.
        EnableLoadingTexture(false);
    }

    private void SetSpriteIcon()
    {
        if (m_ModeInfo != null)
        {
            EnableLoadingTexture(true);
            // The loading texture stays visible until LoadIconFinish runs.
            IconLoader.LoadTextureAsync(m_ModeInfo.m_strChooseMusicIcon, LoadIconFinish);
        }
        else
        {
            Debug.LogError(@"MusicChooseUI_ModeItem  modeInfo is no null!");
        }
    }


    public override void SetItemCtrl(object ctrl , UISimpleGrid grid)
    {
        m_Control = ctrl as MusicChooseUI_ModeList;
    }

    void OnClickModeItem(GameObject obj)
    {
        if (m_Control != null)
        {
            // The list forwards the item to the control; the panel is then hidden through the list
            // as well.
            m_Control.OnClickModeItem(this);
            m_Control.HideModePanel();
        }
            
    }
}

/// <summary>
/// 模式列表 控制类
/// </summary>
public class MusicChooseUI_ModeList : MonoBehaviour 
{
    [SerializeField]
    private DraggablePanelImp m_Imp;

    [SerializeField]
    private MusicChooseUI_Control m_Control;

    public void OnClickModeItem(MusicChooseUI_ModeItem modeItem)
    {
        if (m_Control != null)
        {
            if (modeItem != null)
            {
                m_Control.OnModeChange(modeItem);
            }
        }
    }

    public void HideModePanel()
    {
        if (m_Control != null)
            m_Control.HideModePanel();
    }

    /// <summary>
    /// 增加或者更新模式
    /// </summary>
    /// <param name="songModeType">歌曲模式类型</param>
    public void AddUpdateMode(SongModeType songModeType)
    {
        List<CModelInfo> modeList = ModelDataMgr.GetModeList(songModeType);
        // The grid is refreshed only when its component is active and enabled; otherwise the call
        // has no effect.
        if (m_Imp != null && m_Imp.isActiveAndEnabled)
            m_Imp.RefreshGrid(modeList, this);
    }
}
