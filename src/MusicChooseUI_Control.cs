/*
 * Drives the song selection window, where a room's scene, song, mode, difficulty level and super
 * option are picked. There are three sets of values: the mTemp fields hold choices being edited,
 * the m fields hold the comparison or commit values, and RoomData holds what the room uses now. On
 * show, ResetSelectedItem waits for the scene, mode and level to match RoomData before it allows
 * song grid refreshes. Confirm sends a change message and closes only when the server replies.
 * Mode, level and scene callbacks update the temp fields, refresh the briefing, and offer a
 * package download for content outside the New package.
 */
using UnityEngine;
using System.Collections;
using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Loader;
using LoveDance.Client.Logic;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Music;
using LoveDance.Client.Network.Room;
using LoveDance.Client.Logic.Loading;
using LoveDance.Client.Logic.Room;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Data.Scene;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Data.Model;

/// <summary>
/// 选歌界面控制类
/// </summary>
public class MusicChooseUI_Control : UIWnd  
{
    [SerializeField]
    private MusicChooseUI_Briefing		m_Brief;
    [SerializeField]
    private MusicChooseUI_ModeList		m_ModeList;
    [SerializeField]
    private MusicChooseUI_SceneList     m_SceneList;
    [SerializeField]
    private MusicChooseUI_SongGrid		m_SongList;
    [SerializeField]
    private UICheckboxExtern			m_EasyLevel;
    [SerializeField]
    private UICheckboxExtern			m_NormalLevel;
    [SerializeField]
    private UICheckboxExtern			m_HardLevel;
    [SerializeField]
    private Transform					m_NewGuideModeDock;
    [SerializeField]
    private Transform					m_NewGuideConfirmDock;
    [SerializeField]
    private Transform                   m_NewGuideConfirmTL;
    [SerializeField]
    private Transform                   m_NewGuideConfirmBR;
    [SerializeField]
    private Vector3                     m_GuideModeLeft = Vector3.zero;
    [SerializeField]
    private Vector3                     m_GuideModeRight = Vector3.zero;

    [SerializeField]
    private Camera m_MainCamera;
    public Camera MainCamera
    {
        get { return m_MainCamera; }
    }

    [SerializeField]
    private UICheckboxExtern		    m_SuperCheck;
    [SerializeField]
    private GameObject                  m_ChooseModePanel;
    [SerializeField]
    private PlayMakerFSM                m_Fsm;
    [SerializeField]
    private UITexture                   m_ModeIcon;
    [SerializeField]
    private Texture2D                   m_ModeDefaultIcon;

    /// <summary>
    /// Set by RefreshSongs when the grid is reset for a mode or level other than the committed one.
    /// The next OnSongClick then clears it instead of copying temp values into the committed
    /// fields.
    /// </summary>
    bool mDefualtChoose = false;
    
    private int                     mSongID;
    private int                     mSceneID;
    private SongMode                mSongMode;
    private SongLevel               mSongLevel;      

    /// <summary>
    /// Song ID currently highlighted; Confirm copies it into mSongID.
    /// </summary>
    public int                      mTempSong;
    private int                     mTempScene;
    public SongMode                 mTempMode;
    private SongLevel               mTempLevel;

    /// <summary>
    /// False until ResetSelectedItem has synced with RoomData. Until then RefreshSongs only updates
    /// the briefing and leaves the song grid alone.
    /// </summary>
    private bool                    mRefreshReady = false;

    /// <summary>
    /// Mirrors the super checkbox and picks the Super or Base mode list in OnClickChooseMode.
    /// </summary>
    private bool m_IsCheck;
    private MusicChooseUI_ModeItem  m_CurModeItem;
    private string                  m_ModeIconName;
    public override UIFlag UIID
    {
        get { return UIFlag.ui_musicchoose; }
    }

    void Start()
    {
        // The server's success reply is the only shown path that closes the window after a change
        // is sent.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChangeMusicInfoSuc, OnChangeMusicInfoSuc);
    }
    
    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);
        // The coroutine runs on the shared coroutine host up to its first yield before the lines
        // below run, so mTempScene is set here only after the coroutine's first wait check.
        MainCoroutine.mainCoroutine.StartCoroutine(this.ResetSelectedItem());
        mTempMode = RoomData.ChoosedSongMode;
        mTempScene = RoomData.ChoosedScene;
        SetModeIcon(RoomData.ChoosedSongMode);
        HideSuper(mTempMode);
        // Set without sending a message so that showing the window does not trigger
        // OnSuperChecked.
        m_SuperCheck.CheckedWithoutSendMsg = RoomData.IsSuperMode();
        m_IsCheck = RoomData.IsSuperMode();
    }

    public override void OnHideWnd()
    {
        // Tells every mode item to drop its loaded icon and show its default texture.
        Messenger<bool>.Broadcast("UI_MusicChoose_LoadModeAtlas", false);
        ReleaseModeIcon();
        m_SceneList.ReleaseSceneList();
        base.OnHideWnd();
    }

    public void HideModePanel()
    {
        if (m_Fsm != null)
            m_Fsm.SendEvent("Hide");
    }

    public void OnModeChange(MusicChooseUI_ModeItem modeItem)
    {
        if (modeItem != null)
        {
            m_CurModeItem = modeItem;
            SongMode songMode = modeItem.Mode;
            string modeName = modeItem.ModeName;
            if (mTempMode != songMode)
            {
                mTempMode = songMode;
                m_Brief.UpdateMode(modeName);
                SetModeIcon(songMode);
                RefreshSongs(true);
                HideSuper(mTempMode);
            }
        }
    }

    void CloseMusicChoose()
    {        
        UIMgr.CloseUI(this);  
    }

    private void OnChangeMusicInfoSuc(GameMsgBase msg)
    {
        CloseMusicChoose();
    }

	void OnClickCloseBtn()
	{
	    // Closing without confirming restores the scene list, so the temp choices are thrown away.
	    m_SceneList.RevertSceneList();
        CloseMusicChoose();
	}
	
	void OnClickConfirmBtn()
	{
        mSongID = mTempSong;
        mSceneID = mTempScene;
        mSongMode = mTempMode;
        mSongLevel = mTempLevel; 
        // If nothing differs from the room's current settings, the window closes without any
        // network traffic.
        if(RoomData.ChoosedScene == mSceneID &&
            RoomData.ChoosedSongID == mSongID &&
            RoomData.ChoosedSongMode == mSongMode &&
            RoomData.ChoosedSongLevel == mSongLevel)
        {
            CloseMusicChoose();
            return;
        }

        // Normal mode has no super option, so the checkbox goes back to the room's super state.
        if (mSongMode == SongMode.Normal)
        {
            m_SuperCheck.CheckedInstantly = RoomData.IsSuperMode();
        }
        // Either a song not flagged m_bIsNew or a scene not flagged m_bIsFresher, on a New
        // package, means extra content is needed. The user is offered the download instead of
        // sending the change.
        bool bIsNewer = false;
        CMusicInfo musicInfo = CMusicInfoManager.MusicDataMgr.GetMusicByID((ushort)mSongID);
        if (musicInfo != null && 
            !musicInfo.m_bIsNew &&
            CommonValue.s_PackageType == Package_Type.New)
        {
            bIsNewer = true;
        }

        CSceneInfo sceneInfo = SceneDataMgr.GetSceneByID((byte)mSceneID);
        if (sceneInfo != null &&
            !sceneInfo.m_bIsFresher &&
            CommonValue.s_PackageType == Package_Type.New)
        {
            bIsNewer = true;
        }

        if (bIsNewer)
        {            
            string tipsMsg;
            tipsMsg = SystemTips.GetTipsContent("UpdateResource_DownTips",new string[]{"", CommonValue.PackageSize});
            TipsBoxMgr.ShowYesNoTipsBox(tipsMsg, OnDownPackageCallBk);
            return;
        }

        // Values are narrowed to the message's field types: scene, mode, level and room type as
        // byte, and music as short.
        GameMsg_C2S_ChangeMusicInfo msgChangeInfo = new GameMsg_C2S_ChangeMusicInfo
        {
            m_nScene = (byte)mSceneID,
            m_nMusic = (short)mSongID,
            m_nMode = (byte)mSongMode,
            m_nLevel = (byte)mSongLevel,
            m_nRoomType = (byte)RoomData.RoomType,
        };
        NetworkMgr.SendMsg(msgChangeInfo);
	}

    private void OnClickChooseMode()
    {
        // The checkbox state decides whether the Super or the Base list of modes is loaded into
        // the grid.
        SongModeType songModeType = m_IsCheck ? SongModeType.Super : SongModeType.Base;
        if (m_ModeList != null)
        {
            m_ModeList.AddUpdateMode(songModeType);
            Messenger<bool>.Broadcast("UI_MusicChoose_LoadModeAtlas", true);
        }

    }

    private void OnSuperChecked(bool ischeck)
    {
        m_IsCheck = ischeck;
        // Looks up the model for the mode that CommonFunc.GetSongMode returns for the current temp
        // mode; a null result changes nothing.
        CModelInfo modeInfo = ModelDataMgr.GetModelByID((byte)CommonFunc.GetSongMode(mTempMode));
        RefreshSuperState(modeInfo);
    }

    private void RefreshSuperState(CModelInfo modeInfo)
    {
        if (modeInfo != null)
        {
            SongMode songMode = (SongMode)modeInfo.m_nModelID;
            SetModeIcon(songMode);
            m_Brief.UpdateMode(modeInfo.m_strModelName);
            // The icon and name are always refreshed, but songs reload only when the resolved mode
            // differs.
            if (mTempMode != songMode)
            {
                mTempMode = songMode;
                RefreshSongs(true);
                HideSuper(mTempMode);
            }
        }
    }

    void OnDownPackageCallBk()
    {
        PAutoUpdateLogic.DownloadPackage();
    }

	void OnChooseEasy(bool bChecked)
	{
		if(bChecked)
		{
            mTempLevel = SongLevel.Easy;
            RefreshSongs(true);
        }
	}

	void OnChooseNormal(bool bChecked)
	{
		if(bChecked)
		{
            mTempLevel = SongLevel.Normal;
            RefreshSongs(true);
        }
	}

	void OnChooseHard(bool bChecked)
	{
		if(bChecked)
		{
            mTempLevel = SongLevel.Hard;
            RefreshSongs(true);
        }
	}
    void OnSceneChange(GameObject obj)
    {
        MusicChooseUI_SceneItem sceneItem = obj.GetComponent<MusicChooseUI_SceneItem>();
        // Reselecting the current scene does nothing; a new scene that needs the full package
        // still stays selected, and only a download prompt is shown.
        if (sceneItem != null && mTempScene != sceneItem.SceneID)
        {
            mTempScene = sceneItem.SceneID;
            m_Brief.UpdateScene(sceneItem.SceneName);
            m_SceneList.CheckScene(sceneItem.SceneID);
            CSceneInfo sceneInfo = SceneDataMgr.GetSceneByID((byte)sceneItem.SceneID);
            if (sceneInfo != null &&
                !sceneInfo.m_bIsFresher &&
                CommonValue.s_PackageType == Package_Type.New)
            {
                string tipsMsg;
                tipsMsg = SystemTips.GetTipsContent("UpdateResource_DownTips", new string[] { "", CommonValue.PackageSize });
                TipsBoxMgr.ShowYesNoTipsBox(tipsMsg, OnDownPackageCallBk);
            }
        }
    }


    private void SetModeIcon(SongMode mode)
    {
        // The previous icon is released before a new request so only one icon name is held at a
        // time.
        ReleaseModeIcon();
        CModelInfo modeInfo = ModelDataMgr.GetModelByID((byte) mode);
        if (modeInfo != null)
        {
            m_ModeIconName = modeInfo.m_strChooseMusicIcon;
            IconLoader.LoadTextureAsync(m_ModeIconName, OnIconCallBack);
        }
    }

    private void OnIconCallBack(string strKey)
    {
        Texture tex = IconLoader.GetTexture(strKey);
        // If the loader has no texture for the key, the default icon is shown instead.
        UIUtils.SetTextureMainTexture(m_ModeIcon, tex == null ? m_ModeDefaultIcon : tex);
        UIUtils.SetActive(m_ModeIcon, true);

    }

    private void ReleaseModeIcon()
    {
        if (!string.IsNullOrEmpty(m_ModeIconName))
        {
            // The icon object is visible only if a default texture exists to show in place of the
            // released one.
            UIUtils.SetActive(m_ModeIcon, (m_ModeDefaultIcon != null));
            UIUtils.SetTextureMainTexture(m_ModeIcon, m_ModeDefaultIcon);
            IconLoader.ReleaseTexture(m_ModeIconName, OnIconCallBack);
        }
        m_ModeIconName = null;
    }

    void OnSongClick(GameObject obj)
    {
        if (obj != null)
        {
            MusicChooseUI_SongItem songItem = obj.GetComponent<MusicChooseUI_SongItem>();
            if (songItem != null)
            {
                mTempSong = songItem.ID;
                m_Brief.UpdateSong(songItem.Song);
                // A click that follows a grid reset for another mode or level only updates
                // mTempSong. Committed values stay until a later click.
                if (mDefualtChoose)
                {
                    mDefualtChoose = false;
                } else
                {
                    mSongID = mTempSong;
                    mSongMode = mTempMode;
                    mSongLevel = mTempLevel;
                }

                // The download check uses the committed mSongID, which after a default-selection
                // click may differ from mTempSong.
                CMusicInfo musicInfo = CMusicInfoManager.MusicDataMgr.GetMusicByID((ushort)mSongID);
                if (musicInfo != null &&
                    !musicInfo.m_bIsNew &&
                    CommonValue.s_PackageType == Package_Type.New)
                {
                    string tipsMsg;
                    tipsMsg = SystemTips.GetTipsContent("UpdateResource_DownTips", new string[] { "", CommonValue.PackageSize });
                    TipsBoxMgr.ShowYesNoTipsBox(tipsMsg, OnDownPackageCallBk);
                }
            }
        }
    }

    IEnumerator ResetSelectedItem()
    {
        mDefualtChoose = false;
        // Blocks song grid resets until the room state below has been matched.
        mRefreshReady = false;
        this.m_SceneList.ResetSceneList();
        this.m_SceneList.SelectScene(RoomData.ChoosedScene);
        SongModeType songModeType = RoomData.IsSuperMode() ? SongModeType.Super : SongModeType.Base;
        if (m_ModeList != null)
        {
            m_ModeList.AddUpdateMode(songModeType);
        }
        // Set here directly, because OnShowWnd assigns mTempMode only after this coroutine's first
        // yield.
        if (mTempMode != RoomData.ChoosedSongMode)
        {
            mTempMode = RoomData.ChoosedSongMode;
        }
        SelevtLevel(RoomData.ChoosedSongLevel);

        // Polls once per frame. mTempLevel is assigned only by OnChooseEasy, OnChooseNormal and
        // OnChooseHard, so unless it already matches, the loop waits for one of them to report the
        // room's level.
        while (RoomData.ChoosedScene != mTempScene || RoomData.ChoosedSongMode != mTempMode
            || RoomData.ChoosedSongLevel != mTempLevel)
        {
            yield return null;
        }
        mRefreshReady = true;

        mSceneID = RoomData.ChoosedScene;
        mSongID = RoomData.ChoosedSongID;
        mSongMode = RoomData.ChoosedSongMode;
        mSongLevel = RoomData.ChoosedSongLevel;

        // The room's song becomes the highlighted one, so Confirm with no changes closes without
        // sending.
        mTempSong = mSongID;

        CMusicInfo curMusicInfo = CMusicInfoManager.MusicDataMgr.GetMusicByID((ushort)mSongID);
        if (curMusicInfo != null)
        {
            m_Brief.UpdateSong(curMusicInfo.MusicName);
        }
        else
        {
            // A room song ID with no music entry is shown with the "Room_Random" tips text.
            m_Brief.UpdateSong(SystemTips.GetTipsContent("Room_Random"));
        }

        CSceneInfo tempSceneInfo = SceneDataMgr.GetSceneByID((byte)mSceneID);
        if (tempSceneInfo != null)
        {
            m_Brief.UpdateScene(tempSceneInfo.m_strSceneName);
        }

        CModelInfo tempModeInfo = ModelDataMgr.GetModelByID((byte)mSongMode);
        if (tempModeInfo != null)
        {
            m_Brief.UpdateMode(tempModeInfo.m_strModelName);
        }
        RefreshSongs(false);

        // Marks the window ready to show only after the briefing and grid have been filled.
        ReadyShow = true;
    }

    void SelevtLevel(SongLevel level)
    {
        // Any level other than Easy or Normal selects the Hard checkbox.
        if (level == SongLevel.Easy)
        {
            m_EasyLevel.CheckedInstantly = true;
        } else if (level == SongLevel.Normal)
        {
            m_NormalLevel.CheckedInstantly = true;
        }
        else
        {
            m_HardLevel.CheckedInstantly = true;
        }
    }


    void RefreshSongs(bool showLoading)
    {
        if (showLoading)
        {
            LoadingMgr.ShowLoading(true);
        }
        if (mRefreshReady)
        {
            // When mode and level match the committed ones the grid reset is treated as a real
            // selection; otherwise the next song click is only a default choice. Both branches
            // pass the same values to ResetSongList.
            if (mSongMode == mTempMode && mSongLevel == mTempLevel)
            {
                mDefualtChoose = false;
                m_SongList.ResetSongList(mTempSong, mTempMode, mTempLevel);
            }
            else
            {
                mDefualtChoose = true;
                m_SongList.ResetSongList(mTempSong, mTempMode, mTempLevel);
            }
        }
        // Falls back to the "Room_Random" text when mTempSong has no music entry.
        CMusicInfo musicInfo = CMusicInfoManager.MusicDataMgr.GetMusicByID((ushort)mTempSong);
        if (musicInfo != null)
        {
            m_Brief.UpdateSong(musicInfo.MusicName);
        }
        else
        {
            m_Brief.UpdateSong(SystemTips.GetTipsContent("Room_Random"));
        }
        if (showLoading)
        {
            LoadingMgr.ShowLoading(false);
        }
    }

    void HideSuper(SongMode songMode)
    {
        UIUtils.SetActive(m_SuperCheck, HasSuperMode(songMode));
    }

    private bool HasSuperMode(SongMode songMode)
    {
        // Super is offered for every mode except Normal, HeartBeat, Rhythm and InsaneTaiko.
        return songMode != SongMode.Normal && songMode != SongMode.HeartBeat && songMode != SongMode.Rhythm && songMode != SongMode.InsaneTaiko;
    }
}
