/*
 * A reusable song cell of the draggable grid. OnCellCreate takes the data the song grid attached,
 * and OnCellShow receives a {MusicShowInfo, mode} entry to display. A different info object
 * triggers UpdateSongItem, which releases the previous icon, fills the labels, the three
 * difficulty panels and the badges, and starts an async icon load. The check box is then set from
 * the selection callback. m_musicInfo also marks which icon is held, so ReleaseTexture, called on
 * rebinding or on disable, returns that icon to IconLoader.
 */
using System.Collections.Generic;
using UnityEngine;

using LoveDance.Client.Common;
using LoveDance.Client.Loader;
using LoveDance.Client.Network.Music;
/*
<summary>
/// 音乐Item
/// </summary>*/
public class MusicChooseUI_SongItem : MonoBehaviour
{
    [SerializeField]
    private UITexture m_MusicIcon;
    [SerializeField]
    private GameObject m_LoadingTexture;
    [SerializeField]
    private UISprite m_MusicState;
    [SerializeField]
    private UILabel m_MusicName;
    [SerializeField]
    private UILabel m_MusicBPM;

    [SerializeField]
    private MusicStarInfo m_EasyStarInfo;
    [SerializeField]
    private MusicStarInfo m_NormalStarInfo;
    [SerializeField]
    private MusicStarInfo m_HardStarInfo;

    [SerializeField]
    private UICheckboxExtern m_MusicCheck;
    [SerializeField]
    private UIButtonMessage m_MusicButton;
    [SerializeField]
    private UIDragPanelContents m_DragContent;
    [SerializeField]
    private Texture2D m_DefaultTexture;

    [SerializeField]
    private UISprite m_NeedDownLoadIcon;

    [SerializeField]
    private GameObject m_NoneRes;

    [SerializeField]
    private Transform m_NewGuideShowDock;
    [SerializeField]
    private Transform m_NewGuideShowTL;
    [SerializeField]
    private Transform m_NewGuideShowBR;
    [SerializeField]
    private ControlParticleShow m_ItemShow;

    [SerializeField]
    private GameObject m_MusicListFlag;

    /// <summary>
    /// Selection test taken from the grid's attached data; null until OnCellCreate runs.
    /// </summary>
    private CallbackReturn<bool, int> m_Func = null;

    private int mID;
    private int mBPM;
    private string mSong;
    private string mSinger;
    private string mDuration;
    private SongLevel mLevel;
    private SongStar mStar;
    /// <summary>
    /// Info currently bound. OnCellShow compares it by reference, and a non-null value means an
    /// icon request is held.
    /// </summary>
    private MusicShowInfo m_musicInfo;
    private Transform m_SongItemRoot;
    private bool m_isMusicNeedUpdate = false;

    public int ID { get { return mID; } }

    public string Song { get { return mSong; } }

    public string Singer { get { return mSinger; } }

    public string Duration { get { return mDuration; } }

    public int BPM { get { return mBPM; } }

    public SongLevel Level { get { return mLevel; } }

    public SongStar Star { get { return mStar; } }

    private void EnableLoadingTexture(bool isEnable)
    {
        m_LoadingTexture.SetActive(isEnable);
    }
    /// <summary>
    /// The icon's scale comes from CommonFunc.GetTextureScale for the loaded texture. A missing
    /// texture shows the default icon and writes a log line.
    /// </summary>
    private void LoadTextureFinish(string strKey)
    {
        Texture iconTexture = IconLoader.GetTexture(strKey);
        if (iconTexture != null)
        {
            m_MusicIcon.mainTexture = iconTexture;
            m_MusicIcon.cachedTransform.localScale = CommonFunc.GetTextureScale(iconTexture);
        }
        else
        {
            SetToDefaultSongIcon();
            Debug.Log("MusicChooseUI_SongItem LoadTextureFinish: " + strKey + " not exist");
        }
        EnableLoadingTexture(false);
    }
    public void UpdateSongItem(MusicShowInfo info, SongMode mode)
    {
        mSong = info.MusicName;
        mID = info.MusicID;
        mBPM = info.MusicBpm;
        mSinger = info.MusicSinger;
        mLevel = info.MusicLevel;
        mStar = info.MusicStar;

        // Must run before m_musicInfo is replaced, because ReleaseTexture uses the old info's icon
        // key.
        ReleaseTexture();

        // For example, a duration of 185 gives min 3 and sec 5, shown as "03:05"; 6000 seconds or
        // more shows three-digit minutes.
        int min = info.MusicDuration / 60;
        int sec = info.MusicDuration % 60;
        mDuration = string.Format("{0:D2}:{1:D2}", min, sec);

        m_MusicName.text = info.MusicName;

        // All three panels get the same info, and each one shows itself only when its level
        // matches.
        m_EasyStarInfo.SetActive(info, m_MusicBPM, m_MusicListFlag, mode);
        m_NormalStarInfo.SetActive(info, m_MusicBPM, m_MusicListFlag, mode);
        m_HardStarInfo.SetActive(info, m_MusicBPM, m_MusicListFlag, mode);

        EnableLoadingTexture(true);
        IconLoader.LoadTextureAsync(info.MusicIcon, LoadTextureFinish);

        m_musicInfo = info;

        CMusicInfo tempMusic = CMusicInfoManager.MusicDataMgr.GetMusicByID(info.MusicID);

        //有没有更新文件
        bool bNoneRes = false;
        // Marks a real song (id above 0, so not the random entry) in the New package type when the
        // song is not flagged new.
        if (tempMusic != null && 
            info.MusicID > 0 && 
            CommonValue.s_PackageType == Package_Type.New && 
            !tempMusic.m_bIsNew)
        {
            bNoneRes = true;
        }
        m_NoneRes.SetActive(bNoneRes);

        //歌曲状态图标资源
        CMusicBoard songBoard = CMusicInfoManager.MusicDataMgr.GetMusicBoard(info.MusicID);
        if (songBoard != null)
        {
            if (songBoard.Board == SongBoard.New)
            {
                m_MusicState.gameObject.SetActive(true);
                m_MusicState.spriteName = "new";
            }
            else if (songBoard.Board == SongBoard.Hot)
            {
                m_MusicState.gameObject.SetActive(true);
                m_MusicState.spriteName = "hot";
            }
            else if (songBoard.Board == SongBoard.Old)
            {
                m_MusicState.gameObject.SetActive(true);
                m_MusicState.spriteName = "gq_jingdian";
            }
        }
        else
        {
            m_MusicState.gameObject.SetActive(false);
        }

        // m_SongItemRoot is the grid's transform taken from OnCellCreate, so the check boxes of
        // all cells share one radio group.
        m_MusicCheck.radioButtonRoot = m_SongItemRoot;

        //资源更新状态
        if (tempMusic != null)
        {
            // m_NeedDownLoadIcon is optional and is toggled only when present. If tempMusic is
            // null, m_isMusicNeedUpdate keeps its previous value.
            m_isMusicNeedUpdate = MusicLoader.CheckResNeedUpdate(tempMusic.m_strMusicSource, CommonValue.AudioExtensionType);
            if (m_NeedDownLoadIcon != null)
            {
                m_NeedDownLoadIcon.gameObject.SetActive(m_isMusicNeedUpdate);
            }
        }
    }
    void OnEnable()
    {

    }
    void OnDisable()
    {
        ReleaseTexture();
    }

    /// <summary>
    /// The attachData order is fixed by the song grid's Awake: 0 is the click target, 1 the method
    /// name, 2 the selection callback, 3 the panel and 4 the root transform.
    /// </summary>
    void OnCellCreate(List<object> attachData)
    {
        m_MusicButton.target = attachData[0] as GameObject;
        m_MusicButton.functionName = attachData[1] as string;
        m_Func = attachData[2] as CallbackReturn<bool, int>;

        UIDraggablePanel dragPanel = (UIDraggablePanel)attachData[3];
        m_DragContent.draggablePanel = dragPanel;

        m_SongItemRoot = (Transform)attachData[4];

        if (m_ItemShow != null)
        {
            m_ItemShow.SetVipParticle(m_NewGuideShowDock.gameObject);
        }
    }
    void OnCellAdd()
    {
        GlobalFunc.SetFont(gameObject);
    }

    void OnCellShow(object refreshData)
    {
        object[] datas = refreshData as object[];
        MusicShowInfo info = datas[0] as MusicShowInfo;
        SongMode mode = (SongMode)(byte)datas[1];

        if (info != null)
        {
            // Compared by reference, so binding the same object again skips the label update and
            // the icon reload.
            if (m_musicInfo != info)
            {
                UpdateSongItem(info, mode);
            }

            if (m_Func != null && m_Func(info.MusicID))
            {
                m_MusicCheck.CheckedInstantly = true;
            }
            else
            {
                //点击翻箱子导致当前选中的歌曲与跳转到的歌曲相同，因此情况选中歌曲
                Transform temp = m_MusicCheck.radioButtonRoot;
                // The radio root is detached only while the box is unchecked, then put back, so
                // the other cells in the group are left as they are.
                m_MusicCheck.radioButtonRoot = null;
                m_MusicCheck.CheckedInstantly = false;
                m_MusicCheck.radioButtonRoot = temp;
            }
        }
    }

    /// <summary>
    /// Shows the default icon first, then releases the request. Clearing m_musicInfo makes repeated
    /// calls do nothing and forces the next OnCellShow to rebind.
    /// </summary>
    void ReleaseTexture()
    {
        if (m_musicInfo != null)
        {
            SetToDefaultSongIcon();
            IconLoader.ReleaseTexture(m_musicInfo.MusicIcon, LoadTextureFinish);
            m_musicInfo = null;
        }
    }
    void SetToDefaultSongIcon()
    {
        m_MusicIcon.mainTexture = m_DefaultTexture;
        m_MusicIcon.cachedTransform.localScale = CommonFunc.GetTextureScale(m_DefaultTexture);
    }
}
/// <summary>
/// Widgets of one difficulty level, set up per level in the inspector. SetActive hides the level's
/// object and stops when the song's level differs; otherwise it sets the star, list-flag and BPM
/// widgets.
/// </summary>
[System.Serializable]
public class MusicStarInfo
{
    [SerializeField]
    private SongLevel m_SongLevel;
    [SerializeField]
    private GameObject m_LevelGo = null;

    [SerializeField]
    private GameObject m_GoBpmInfo = null;
    [SerializeField]
    private GameObject m_GoNoBpm = null;
    [SerializeField]
    private GameObject m_GoStarInfo = null;
    [SerializeField]
    private GameObject m_GoNoStar = null;
    [SerializeField]
    private UILabel m_MusicStarLbl = null;
    [SerializeField]
    private bool m_ShowMusicListFlag = false;
    [SerializeField]
    private Color m_Color = Color.white;
    [SerializeField]
    private Color m_EffectColor = Color.white;
    public void SetActive(MusicShowInfo info, UILabel musicBpm, GameObject musicListFlag, SongMode mode)
    {
        bool active = info.MusicLevel == m_SongLevel;
        UIUtils.SetActive(m_LevelGo, active);

        if (!active) return;

        bool noStar = info.MusicStar == SongStar.None;
        UIUtils.SetActive(m_GoNoStar, noStar);
        UIUtils.SetActive(m_GoStarInfo, !noStar);

        UIUtils.LabelShow<byte>(m_MusicStarLbl, (byte)info.MusicStar);

        // The flag shows only if this level enables it and MusicListData contains the song for the
        // given mode.
        UIUtils.SetActive(musicListFlag, m_ShowMusicListFlag && LoveDance.Client.Logic.MusicList.MusicListData.Contains(info.MusicID, mode));

        //BPM特效屏蔽
        bool available = info.MusicBpm > 0;
        UIUtils.SetActive(m_GoNoBpm, !available);
        UIUtils.SetActive(m_GoBpmInfo, available);

        // A null BPM label skips only the text; the BPM objects above are already set.
        if (musicBpm == null)
        {
            return;
        }

        // The BPM label is shared by the three panels, but only the panel whose level matches gets
        // this far, so one panel writes the text and colours.
        if (available)
        {
            musicBpm.text = info.MusicBpm.ToString();
            musicBpm.effectColor = m_EffectColor;
            musicBpm.color = m_Color;
        }
        else
        {
            musicBpm.text = string.Empty;
        }
    }
}
