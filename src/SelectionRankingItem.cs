/*
 * Displays one entry of the ranking list. InitDatas fills the rank, gender icon, name, value and
 * selection state from a SelectionRankingInfo, then starts loading the head photo through a
 * coroutine helper created on first use. ClearItemDatas and OnDisable stop that load and release
 * the photo. A click forwards the item to the detail control that was handed over in InitDatas.
 * The same instance is refilled for different entries as pages change.
 */
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Network.Selection;

/// <summary>
/// 海选排行榜每页显示每项
/// </summary>
public class SelectionRankingItem : MonoBehaviour
{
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
    /// Ranks up to and including this value are shown as a sprite named prefix plus rank. Higher
    /// ranks are shown as "NO." text.
    /// </summary>
    [SerializeField]
    private int m_NOCutOffPoint;

    [SerializeField]
    private string m_NOCutOffPrefix;

    [SerializeField]
    private UILabel m_NameLabel;

    [SerializeField]
    private UILabel m_ValueLabel;

    private ushort m_nMyRank;    

    private UISelectionRankingDetailControl m_DetailControl;
    
    private SelectionRankingInfo m_CurDataInfo;
    public SelectionRankingInfo CurDataInfo
    {
        get { return m_CurDataInfo; }
    }

    private CoroutineHelper<SelectionRankingInfo> m_PhotoCoroutine;
    /// <summary>
    /// Created on first access and bound to LoadPhoto, so the helper always loads the photo of the
    /// info it is started with.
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

    private bool m_IsSelected;
    public bool IsSelected
    {
        get { return m_IsSelected; }
        set
        {
            m_IsSelected = value;
            if (m_SelectedSprite != null)
            {
                m_SelectedSprite.gameObject.SetActive(m_IsSelected);
            }
        }
    }

    /// <summary>
    /// When info is not null, control must not be null, because IsSelectRank is called on it. m_Boy
    /// and m_Girl must also be assigned.
    /// </summary>
    public void InitDatas(SelectionRankingInfo info, UISelectionRankingDetailControl control)
    {
        // Stopped before anything else, so that a reused item does not keep loading the previous
        // entry's photo.
        PhotoCoroutine.StopCoroutine();
        this.m_DetailControl = control;
        this.m_CurDataInfo = info;
        if (info != null)
        {
            m_nMyRank = info.Rank;
            this.IsSelected = control.IsSelectRank(m_nMyRank);
            // The rank is displayed only when both the sprite and the label are assigned.
            // Otherwise they keep whatever they showed before.
            if (m_RankSprite != null && m_RankLabel != null)
            {                
                ShowRank();
            }

            // Sex 1 shows the boy marker. Any other value shows the girl marker.
            bool isBoy = info.Sex == 1;
            m_Boy.SetActive(isBoy);
            m_Girl.SetActive(!isBoy);            
          
            PhotoCoroutine.StartCoroutine(info, false);
            // 姓名
            UIUtils.LabelShow(m_NameLabel, info.Name);
            // 互动值
            UIUtils.LabelShow<uint>(m_ValueLabel, info.Value);
        }
        else
        {
            Debug.LogError("Function InitDatas's parameter is null.");
        }
    }

    /// <summary>
    /// Returns the item to an empty state. Clicking the item afterwards only logs an error, because
    /// the control reference is gone.
    /// </summary>
    public void ClearItemDatas()
    {
        m_nMyRank = 0;
        m_CurDataInfo = null;
        m_DetailControl = null;
        ReleasePhoto();
    }

    public void OnClickRankingDetail()
    {
        if (m_DetailControl != null)
        {
            m_DetailControl.ShowPlayers(this);
        }
        else
        {
            Debug.LogError("There is no active UIRankingDetailControl object.");
        }
    }

    private void ShowRank()
    {
        // With a cut-off of 3, rank 5 shows the label "NO.5", and rank 2 shows the sprite named
        // prefix plus "2". A cleared rank of 0 also falls into the sprite branch.
        if (m_nMyRank > m_NOCutOffPoint)
        {
            m_RankLabel.text = "NO." + m_nMyRank;
            m_RankSprite.gameObject.SetActive(false);
            m_RankLabel.gameObject.SetActive(true);
        }
        else
        {
            m_RankSprite.spriteName = m_NOCutOffPrefix + m_nMyRank;
            // Each rank sprite is resized to its own native size, because the sprites for
            // different ranks may differ in size.
            m_RankSprite.MakePixelPerfect();
            m_RankLabel.gameObject.SetActive(false);
            m_RankSprite.gameObject.SetActive(true);
        }
    }

    private System.Collections.IEnumerator LoadPhoto(SelectionRankingInfo info)
    {
        return m_HeadPhoto.LoadPhoto(info.RoleId, (Sex_Type)info.Sex, PhotoType.SELF);
    }

    private void ReleasePhoto()
    {
        PhotoCoroutine.StopCoroutine();
        m_HeadPhoto.ReleasePhoto();
    }

    void Start()
    {
        GlobalFunc.SetFont(gameObject);
    }

    /// <summary>
    /// Deactivating the item also frees its photo, so hidden items do not keep loaded photos.
    /// </summary>
    void OnDisable()
    {
        ReleasePhoto();
    }
}
