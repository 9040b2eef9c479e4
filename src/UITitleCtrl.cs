/*
 * Runs the window where the player browses titles by tab page, previews one, and asks the server
 * to wear or remove it. Showing the window fills the tab grid and jumps to the page that holds the
 * worn title. Each page change picks a tab and, through ShowTitleListByTabID, fills the title list
 * and previews one title. A preview shows the icon (an atlas sprite or an effect loaded
 * asynchronously), the description, rarity stars and the remaining time, which Update refreshes
 * every frame for timed titles and which rebuilds the page once it runs out. Change-title replies
 * broadcast "TITLE_SELECTED" to list items and re-preview, and hiding releases the effect and
 * resets page and tab state.
 */
using LoveDance.Client.Common;
using UnityEngine;
using LoveDance.Client.Data.Title;
using LoveDance.Client.Data;
using LoveDance.Client.Logic.Title;
using LoveDance.Client.Network;
using LoveDance.Client.Loader;
using LoveDance.Client.Network.Player;
using System.Collections.Generic;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.Prefab;
using LoveDance.Client.Common.Messengers;

using LoveDance.Client.Logic.Tips;

public class UITitleCtrl : UIWnd, IUpdatePageHandler
{
    public override UIFlag UIID { get { return UIFlag.ui_title; } }

    [SerializeField]
    private GameObject m_GPrefab;
    [SerializeField]
    private UISprite m_SpriteTitle;
    [SerializeField]
    private Transform m_TitleParent;
    [SerializeField]
    private UILabel m_StrContent;
    [SerializeField]
    private UILabel m_StrUseTimes;
    [SerializeField]
    private TweenScale m_TweenScale;
    [SerializeField]
    private GameObject[] m_StarList;
    [SerializeField]
    private OverlappedGrid m_TabLappedGrid;
    [SerializeField]
    private UITitle_TitleList m_TitleList;
    /// <summary>
    /// Name of the effect asset being loaded or shown; ReleaseTransformTitle passes it to
    /// EffectLoader.ReleaseEffect and then sets it to null.
    /// </summary>
    private string m_StrTitleRes = string.Empty;
    /// <summary>
    /// Remaining time of the previewed title from TitleData.GetSurplusTime; 0 and -1 get fixed
    /// tips, and any other value is shown as a countdown.
    /// </summary>
    private float m_fTimes;
    /// <summary>
    /// True only while a timed title is previewed; Update counts down only then.
    /// </summary>
    private bool m_IsShowTime;
    private GameObject m_TitleGameObj;
    private CTitleInfo m_TitleInfo;
    /// <summary>
    /// -1 until the tab grid reports a page, and set back to -1 on hide.
    /// </summary>
    private int m_nCurrentPage = -1;
    private uint m_nCurrentTabID;
    public uint CurrentTabID
    {
        get { return m_nCurrentTabID; }
    }

    #region override_function

    protected override void Awake()
    {
        base.Awake();
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChangeTitleResult, OnChangeTitleResult);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SyncTitleInfo, OnTitleMiss);
        // The sprite starts hidden; PreviewTitleByID shows it only for atlas-sourced titles.
        m_SpriteTitle.gameObject.SetActive(false);
    }

    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);
        if (m_TabLappedGrid != null)
        {
            m_TabLappedGrid.RefreshGrid(StaticData.TitleDataMgr.TabInfoList(), this, this);
            // With no worn title (0), the grid keeps its default page; otherwise it shows the page
            // that holds the worn title's tab.
            if (TitleData.CurrentTitle != 0)
            {
                CTitleInfo titleInfo = StaticData.TitleDataMgr.GetTitleInfoByID(TitleData.CurrentTitle);
                if (titleInfo != null)
                {
                    m_nCurrentPage = StaticData.TitleDataMgr.GetPageByTabID(titleInfo.m_nTabID);
                    m_TabLappedGrid.ShowPage(m_nCurrentPage);
                }
            }
        }
    }

    public override void OnHideWnd()
    {
        base.OnHideWnd();
        // Destroys any effect instance so a reopened window starts clean; clearing m_TitleInfo
        // also stops the countdown in Update.
        ReleaseTransformTitle();
        m_TitleInfo = null;
        m_nCurrentPage = -1;
        m_nCurrentTabID = 0;
    }
    #endregion

    #region  IUpdatePageHandler
    public void OnUpdatePage(int curPage, int totalPage)
    {
        // Every page change rebuilds the title list for the tab chosen on that page.
        m_nCurrentPage = curPage;
        InitUI();
    }
    #endregion

    public void RequestChangeTitle(CTitleInfo titleInfo)
    {
        GameMsg_C2S_ChangeTitle msg = new GameMsg_C2S_ChangeTitle();
        // When TitleData.IsSelected reports this title, id 0 is sent; otherwise the title's own id
        // is sent.
        bool isChangeToDefault = TitleData.IsSelected(titleInfo.m_nId);
        if (isChangeToDefault)
        {
            msg.m_nTittleID = 0;
        }
        else
        {
            msg.m_nTittleID = titleInfo.m_nId;
        }
        NetworkMgr.SendMsg(msg);
    }

    public void ShowTitleListByTabID(uint tabID)
    {
        // The preview picks the worn title if it is in this tab's list, else the first entry, else
        // 0. For example, with ids {5, 7, 9}, worn title 7 gives 7, worn title 12 gives 5, and an
        // empty or null list gives 0.
        uint titleID = 0;
        List<CTitleInfo> list = TitleData.TitleInfoList(tabID);
        // Called even with a null list; InitData then only clears the rows.
        m_TitleList.InitData(list);
        if (list != null)
        {
            uint currentTitle = TitleData.CurrentTitle;
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i] != null && list[i].m_nId == currentTitle)
                {
                    titleID = currentTitle;
                    break;
                }
            }

            if (titleID == 0 && list.Count > 0)
            {
                titleID = list[0].m_nId;
            }
        }

        PreviewTitleByID(titleID);
    }

    private void InitUI()
    {
        uint currentTitle = TitleData.CurrentTitle;    
        // Starts from the page's default tab and switches to the worn title's tab only when that
        // tab sits on this same page. A worn title on page 2 while page 1 is shown keeps page 1's
        // default.
        m_nCurrentTabID = StaticData.TitleDataMgr.GetDefaultTabID(m_nCurrentPage);
       
        if (currentTitle != 0)
        {
            CTitleInfo info = StaticData.TitleDataMgr.GetTitleInfoByID(currentTitle);
            if (info != null)
            {
                int page = StaticData.TitleDataMgr.GetPageByTabID( info.m_nTabID );
                if (page == m_nCurrentPage)
                {
                    m_nCurrentTabID = info.m_nTabID;
                }
            }
        }
        ShowTitleListByTabID(m_nCurrentTabID);
    }

    private void PreviewTitleByID(uint titleID)
    {
        // The display is reset first (effect released, countdown off, texts emptied, tween reset,
        // stars hidden), so an unknown id leaves a blank preview.
        ReleaseTransformTitle();
        m_IsShowTime = false;
        m_StrUseTimes.text = string.Empty;
        m_StrContent.text = string.Empty;
        m_TweenScale.Reset();
        ShowStar(0);
        CTitleInfo titleInfo = StaticData.TitleDataMgr.GetTitleInfoByID(titleID);
        if (titleInfo == null)
        {
            return;
        }

        m_TitleInfo = titleInfo;
        
        m_fTimes = TitleData.GetSurplusTime(titleID);
       
        // Exactly 0 and exactly -1 get fixed tips with no countdown; any other value turns the
        // countdown on and leaves the label for Update to write.
        if (m_fTimes == 0)
        {
            this.m_StrUseTimes.text = SystemTips.GetTipsContent("ChengHao_NoHave");
            m_IsShowTime = false;
        }
        else if (m_fTimes == -1)
        {
            this.m_StrUseTimes.text = SystemTips.GetTipsContent("ChengHao_Forever");
            m_IsShowTime = false;
        }
        else
        {
            m_IsShowTime = true;
        }

        // Atlas icons use the sprite, scaled by GlobalFunc.SpriteScale; particle icons hide the
        // sprite and load the effect asynchronously. Other flag types show no icon.
        if (titleInfo.m_UIIconName.GetFlagType == TitleResFrom.FromAtlas)
        {
            m_SpriteTitle.gameObject.SetActive(true);
            m_SpriteTitle.spriteName = titleInfo.m_UIIconName.m_strName;
            m_SpriteTitle.transform.localScale = GlobalFunc.SpriteScale(m_SpriteTitle.atlas, titleInfo.m_UIIconName.m_strName);
        }
        else if (titleInfo.m_UIIconName.GetFlagType == TitleResFrom.FormParticle)
        {
            m_SpriteTitle.gameObject.SetActive(false);
            LoadTransformTitle(titleInfo.m_UIIconName.m_strName);
        }

        m_StrContent.text = titleInfo.m_strContent;
        ShowStar(titleInfo.m_nRare);
        // Enabling the tween after the earlier Reset replays the scale tween for each preview.
        m_TweenScale.enabled = true;
    }

    private string ConvertSecondsToDayHour(float seconds)
    {
        // Under one day, the label shows hours and minutes, with minutes raised to at least 1, so
        // a reading of 0 minutes still displays 1. From one day up, it shows days and hours.
        GameTime time = new GameTime(seconds);
        if (time.Day <= 0)
        {
            int minute = time.Minute;
            if (minute <= 0) { minute = 1; }
            return SystemTips.GetTipsContent("ChengHao_Hour_Minute", new string[] { string.Empty, time.Hour.ToString(), minute.ToString() });
        }
        return SystemTips.GetTipsContent("ChengHao_Day_Hour", new string[] { string.Empty, time.Day.ToString(), time.Hour.ToString() });
    }

    void Update()
    {
        if (m_IsShowTime && m_TitleInfo != null)
        {
            // Re-reads the remaining time from TitleData each frame instead of counting down
            // locally; at 0 or below, the page is rebuilt through TitleMissHandle.
            m_fTimes = TitleData.GetSurplusTime(m_TitleInfo.m_nId);
            if (m_fTimes <= 0)
            {
                TitleMissHandle();
            }
            else
            {
                m_StrUseTimes.text = ConvertSecondsToDayHour(m_fTimes);
            }
        }
    }

    private void TitleMissHandle()
    {
        // Shared by expiry in Update and by a zero-duration sync in OnTitleMiss.
        InitUI();
        m_IsShowTime = false;
    }


    #region StarNum
    /// <summary>
    /// Turns on the first num stars and hides the rest. With five stars, num 3 shows indices 0 to
    /// 2, and 0 hides them all.
    /// </summary>
    private void ShowStar(int num)
    {
        if (m_StarList != null)
        {
            for (int i = 0; i < m_StarList.Length; ++i)
            {
                if (num > i)
                {
                    m_StarList[i].gameObject.SetActive(true);
                }
                else
                {
                    m_StarList[i].gameObject.SetActive(false);
                }
            }
        }
    }
    #endregion

    ///effect///
    private void LoadTransformTitle(string assetName)
    {
        m_StrTitleRes = assetName;
        // The name is stored before loading so ReleaseTransformTitle can hand the same name and
        // callback to EffectLoader.ReleaseEffect.
        EffectLoader.LoadEffectAsync(assetName, OnLoadTransformTitle);
    }

    private void OnLoadTransformTitle(string assetName)
    {
        GameObject go = EffectLoader.GetEffectSource(assetName);
        if (go != null)
        {
            // The instance goes under m_TitleParent at unit scale, z -1 and the source's rotation,
            // with its layer set to GameLayer.UI.
            m_TitleGameObj = Instantiate(go) as GameObject;
            m_TitleGameObj.transform.parent = m_TitleParent;
            m_TitleGameObj.transform.localScale = Vector3.one;
            m_TitleGameObj.transform.localPosition = new Vector3(0, 0, -1);
            m_TitleGameObj.transform.localRotation = go.transform.localRotation;
            CommonFunc.SetLayer(m_TitleGameObj, GameLayer.UI ,true);
        }
    }

    private void ReleaseTransformTitle()
    {
        if (m_TitleGameObj != null)
        {
            // Destroyed at once rather than at frame end, since a new preview can follow in the
            // same call.
            DestroyImmediate(m_TitleGameObj);
        }
        if (!string.IsNullOrEmpty(m_StrTitleRes))
        {
            EffectLoader.ReleaseEffect(m_StrTitleRes, OnLoadTransformTitle);
        }
        m_SpriteTitle.gameObject.SetActive(false);
        m_TitleGameObj = null;
        m_StrTitleRes = null;
        
    }
    ///effect///



    #region NetMsg

    private void OnChangeTitleResult(GameMsgBase msg)
    {
        GameMsg_S2C_ChangeTitleResult result = msg as GameMsg_S2C_ChangeTitleResult;
        if (result != null)
        {
            // Error code 0 broadcasts "TITLE_SELECTED" so each enabled list item updates its
            // highlight. Other codes show a toast keyed by "ChengHaoChange_Error_" plus the code,
            // so code 3 reads key "ChengHaoChange_Error_3".
            if (result.m_ErrorCode == 0)
            {
                Messenger<uint>.Broadcast("TITLE_SELECTED", result.m_TitleID);
            }
            else
            {
                string toastMessage = SystemTips.GetTipsContent("ChengHaoChange_Error_" + result.m_ErrorCode);
                DynamicPrefabMgr.Instance.ToastTips.ShowToastMulti(toastMessage);
            }

            // Any nonzero title id in the reply is previewed, even after an error; id 0 keeps the
            // current preview.
            if (result.m_TitleID != 0)
            {
                PreviewTitleByID(result.m_TitleID);
            }
        }
    }

    private void OnTitleMiss(GameMsgBase msg)
    {
        GameMsg_S2C_SyncTitleInfo titleMsg = msg as GameMsg_S2C_SyncTitleInfo;
        // Only a sync with zero duration is treated as the title running out.
        if (titleMsg.m_nDurationTime == 0)
        {
            TitleMissHandle();
        }
    }
    #endregion

    private void OnClickClose()
    {
        UIMgr.CloseUI(this);
    }
}
