/*
 * Fills a serializable stage summary with the song name and icon, the mode name and the difficulty
 * text, looked up from static data by id. Release frees the icon loaded for the song.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Data.Model;
using LoveDance.Client.Loader;
using LoveDance.Client.Network.Music;

[System.Serializable]
public class UIStageInfo
{
    [UnityEngine.SerializeField]
    private UILabel m_LblName;
    [UnityEngine.SerializeField]
    private UILabel m_LblMode;
    [UnityEngine.SerializeField]
    private UILabel m_LblDiff;
    [UnityEngine.SerializeField]
    private UIIcon m_Icon;

    /// <summary>
    /// Id 0 shows the random-song text with an empty icon name. An unknown id leaves the name and
    /// the icon unchanged.
    /// </summary>
    public void SetMusicId(ushort musicId)
    {
        if (musicId == 0)
        {
            SetMusicInfo(SystemTips.GetTipsContent("Room_Random"), string.Empty);
        }
        else
        {
            CMusicInfo musicInfo = CMusicInfoManager.MusicDataMgr.GetMusicByID(musicId);
            if (musicInfo != null)
            {
                SetMusicInfo(musicInfo.MusicName, musicInfo.MusicIcon);
            }
        }
    }

    /// <summary>
    /// Invalid shows the random-mode text; otherwise the mode is looked up as a byte model id, and
    /// an unknown id writes null text.
    /// </summary>
    public void SetSongMode(SongMode mode)
    {
        string modeName = null;
        if (mode == SongMode.Invalid)
        {
            modeName = SystemTips.GetTipsContent("Room_ModeRandom");
        }
        else
        {
            CModelInfo info = ModelDataMgr.GetModelByID((byte)mode);
            if (info != null)
            {
                modeName = info.m_strModelName;
            }
        }
        UIUtils.LabelShow(m_LblMode, modeName);
    }

    public void SetSongLevel(SongLevel songLevel)
    {
        // The tip key is "Room_Level" followed by the enum's name.
        UIUtils.LabelShow(m_LblDiff, SystemTips.GetTipsContent("Room_Level" + songLevel));
    }

    public void Release()
    {
        if(m_Icon != null)
        {
            m_Icon.RelaseIcon();
        }
    }

    private void SetMusicInfo(string name, string icon)
    {
        UIUtils.LabelShow(m_LblName, name);
        if(m_Icon != null)
        {
            m_Icon.LoadIcon(icon);
        }
    }
}
