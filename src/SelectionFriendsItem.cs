/*
 * Binds one friends-ranking entry to its widgets: rank badge or text, gender icon, head photo,
 * name, intimacy value, and the praise and present buttons. InitDatas is the entry point; it first
 * stops any photo load still running from the previous binding, then starts a new one.
 * ClearItemDatas and OnDisable release the photo again. Clicks go to
 * UISelectionFriendsDetailControl for details and to SelectionData for praise, and the present
 * button opens the gift UI.
 */
using UnityEngine;

using System.Collections;
using LoveDance.Client.Network.Selection;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Selection;

public class SelectionFriendsItem : NetMonoBehaviour {
    [SerializeField]
    private UISprite m_RankSprite;

    [SerializeField]
    private UILabel m_RankLabel;

    [SerializeField]
    private UISprite m_SelectedSprite;

    [SerializeField]
    private GameObject m_Boy;

    [SerializeField]
    private GameObject m_Girl;
    
    [SerializeField]
    private Glob_UIPhoto m_HeadPhoto;

    /// <summary>
    /// Ranks from 1 up to this value are drawn as sprites named m_NOCutOffPrefix plus the rank.
    /// </summary>
    [SerializeField]
    private int m_NOCutOffPoint;

    [SerializeField]
    private string m_NOCutOffPrefix;

    [SerializeField]
    private UIImageButton m_PraiseBtn;
    [SerializeField]
    private UIImageButton m_PresentBtn;
    [SerializeField]
    private UILabel m_NameLabel;
    [SerializeField]
    private UILabel m_ValueLabel;

    private ushort m_nMyRank = 0;

    private UISelectionFriendsDetailControl m_DetailControl;

    private SelectionRankingInfo mRankingInfo = null;

    private uint m_RoleId = 0;

    private CoroutineHelper<SelectionRankingInfo> m_PhotoCoroutine = null;
    /// <summary>
    /// Created on first use, binding the coroutine helper to this component and LoadPhoto.
    /// </summary>
    private CoroutineHelper<SelectionRankingInfo> PhotoCoroutine
    {
        get
        {
			if (m_PhotoCoroutine == null)
			{
				m_PhotoCoroutine = new CoroutineHelper<SelectionRankingInfo>(this, LoadPhoto);
			}
            return m_PhotoCoroutine;
        }
    }

    private bool m_IsSelected = false;
    /// <summary>
    /// Setting the flag also shows or hides the selection sprite when one is assigned.
    /// </summary>
    public bool IsSelected
    {
        set
        {
            m_IsSelected = value;
            if (null != this.m_SelectedSprite)
            {
                this.m_SelectedSprite.gameObject.SetActive(m_IsSelected);
            }
        }
        get { return this.m_IsSelected; }
    }
    public SelectionRankingInfo RankingInfo
    {
        get
        {
            return mRankingInfo;
        }
    }

    void Start()
    {
        
        GlobalFunc.SetFont(this.gameObject);
    }

    /// <summary>
    /// Each button is disabled once SelectionFriendsData records that this role was already praised
    /// or presented to.
    /// </summary>
    private void InitButtonState()
    {
        bool enabled = true;
        if (SelectionFriendsData.IsPraised(m_RoleId))
        {
            enabled = false;
        }
        UIUtils.SetButtonEnable(m_PraiseBtn, enabled);
        UIUtils.SetButtonEnable(m_PresentBtn, !SelectionFriendsData.IsPresented(m_RoleId));
    }


    /// <summary>
    /// Inits the datas.
    /// </summary>
    /// <param name="info">Info.</param>
    public void InitDatas(SelectionRankingInfo info, UISelectionFriendsDetailControl control)
    {
        // Stops a photo load that may still be running for the previously bound entry.
        PhotoCoroutine.StopCoroutine();
        this.m_DetailControl = control;
        this.mRankingInfo = info;
        m_RoleId = null != info ? info.RoleId : 0;
        if (null != info)
        {

            InitButtonState();

            this.m_nMyRank = info.Rank;
            // Selection is restored from the detail control by rank, so a reused item reflects the
            // current choice.
            this.IsSelected = control.IsSelectRank(this.m_nMyRank);
            if (this.m_RankSprite != null && this.m_RankLabel != null)
            {
                this.ShowRank();
            }
            {
                // A Sex value of 1 counts as boy; any other value shows the girl icon.
                bool boy = info.Sex == 1;
                m_Boy.SetActive(boy);
                m_Girl.SetActive(!boy);
                PhotoCoroutine.StartCoroutine(info);
            }
            // 名称
            UIUtils.LabelShow(m_NameLabel, info.Name);
            // 亲密度
            UIUtils.LabelShow<uint>(m_ValueLabel, info.Value);
        }
        else
        {
            Debug.LogError("Function InitDatas's parameter is null.");
        }
    }

    public void ClearItemDatas()
    {
        this.m_nMyRank = 0;
        this.mRankingInfo = null;
        this.m_RoleId = 0;
        this.m_DetailControl = null;
        this.ReleasePhoto();
    }

    public void OnClickRankingDetail()
    {
        if (this.m_DetailControl != null)
        {
            this.m_DetailControl.ShowPlayers(this);
        }
        else
        {
            Debug.LogError("There is no active UIRankingDetailControl object.");
        }
    }

    /// <summary>
    /// With a cut-off of 3: rank 2 shows the sprite prefix plus "2", rank 57 shows "NO.57", and
    /// rank 150 shows the fixed off-list text. Rank 0 changes nothing.
    /// </summary>
    private void ShowRank()
    {
        if (this.m_nMyRank > this.m_NOCutOffPoint && this.m_nMyRank <= 100)
        {
            this.m_RankLabel.text = "NO." + this.m_nMyRank.ToString();
            this.m_RankSprite.gameObject.SetActive(false);
            this.m_RankLabel.gameObject.SetActive(true);
        }
        else if(this.m_nMyRank > 100)
        {
            UIUtils.LabelShow(m_RankLabel, "未上榜");
            UIUtils.SetActive<UILabel>(m_RankLabel, true);
            UIUtils.SetActive<UISprite>(m_RankSprite, false);
        }
        else if(this.m_nMyRank <= this.m_NOCutOffPoint && this.m_nMyRank > 0)
        {
            this.m_RankSprite.spriteName = this.m_NOCutOffPrefix + this.m_nMyRank;
            this.m_RankSprite.MakePixelPerfect();
            this.m_RankLabel.gameObject.SetActive(false);
            this.m_RankSprite.gameObject.SetActive(true);
        }
    }

    private IEnumerator LoadPhoto(SelectionRankingInfo info)
    {
        return m_HeadPhoto.LoadPhoto(info.RoleId, (Sex_Type)info.Sex, 0);
    }

    public void ReleasePhoto()
    {
        PhotoCoroutine.StopCoroutine(); 
        this.m_HeadPhoto.ReleasePhoto();
    }

    /// <summary>
    /// Stops the load and frees the photo whenever the item is disabled.
    /// </summary>
    void OnDisable()
    {
        ReleasePhoto();
    }

    // 赞
    void OnClickPraise()
    {
        // Uses the role ID cached by InitDatas, which is 0 after ClearItemDatas.
        SelectionData.OnClickPraise(this.m_RoleId, true);
    }

    // 赠送
    void OnClickPresent()
    {
        // The gift UI receives this entry's ranking info marked as special, with the friends UI as
        // its origin.
        PresentInfo args = new PresentInfo();
        args.RankingInfo = RankingInfo;
        args.IsSpecial = true;
        UIMgr.ShowUISync(UIFlag.ui_selectiongift, UIFlag.ui_selectionfriends, args);
    }
}
