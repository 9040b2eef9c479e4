/*
 * Drives the LWStar fame panel. InitUI hides the ranking detail, caches the hall scene component
 * from the current scene behaviour, and uses LWStarData.FameRoleInfoList to show either the title
 * toggle and photo capture or the empty-list tip. The ranking button sends a request for the first
 * page, and the network processor registered in Start receives the reply and fills the detail
 * grid. HideUI detaches the photo capture that InitUI attaches after a delay.
 */
#region Using

using UnityEngine;
using LoveDance.Client.Network;
using LoveDance.Client.Network.LWStar;
using LoveDance.Client.Logic;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.LWStar;
using LoveDance.Client.Logic.Loading;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Tips;

#endregion

public class UILWStar_FameCtrl : UIBaseBehavior
{
	[SerializeField]
	private Transform        mPhotoDock;	//头像

	[SerializeField]
	private UIToggleEx       mBtnShowTitle;

    [SerializeField]
    private UILabel          mLblNoneTips;

    [SerializeField]
    private Glob_HelpCtrl    mHelpCtrl;

    [SerializeField]
    private UILWStar_RankingDetailGrid mRankingDetailGrid = null;

    [SerializeField]
    private UILWStar_RankingDetailUnit mRankingDetailUnit = null;

    [SerializeField]
    private GameObject m_RankingDetail = null;

    [SerializeField]
    private GameObject m_Option = null;

    private LWStarHallScene mDanceStarHallScene;

    #region MonoBehaviour

    private void Start()
    {
        // Routes the ranking-list reply to OnGetSeeRankingListRes, which is the only place
        // mRankingDetailGrid receives data.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_LWStar_SeeRankingList, OnGetSeeRankingListRes);
    }

    #endregion

    #region Base

    public override void InitUI(object initData)
    {
        base.InitUI(initData);

        // Starts with the detail hidden; OnEnable or a ranking reply shows it again.
        UIUtils.SetActive(m_RankingDetail, false);

        // The hall scene is looked up once and cached. If there is no current scene behaviour yet,
        // the field stays null, the next InitUI tries again, and the title toggle does nothing
        // meanwhile.
        if (mDanceStarHallScene == null)
        {
                SceneBehaviourBase _sceneBehaviourObject = CommonLogicData.CurrentSceneBehaviour;

            if (_sceneBehaviourObject != null)
            {
                mDanceStarHallScene = _sceneBehaviourObject.GetComponent<LWStarHallScene>();
            }
        }

        // A null or empty fame list hides the toggle and the photo, and shows mLblNoneTips
        // instead.
        bool _isShowBtn = LWStarData.FameRoleInfoList != null && LWStarData.FameRoleInfoList.Count != 0;

        if (_isShowBtn && mPhotoDock != null)
        {
            // Called by method name after 0.3 seconds, so renaming AttachPhotoCapture breaks this
            // call without a compile error.
            Invoke("AttachPhotoCapture", 0.3f);
        }

        UIUtils.SetActive<UIToggleEx>(mBtnShowTitle, _isShowBtn);

        if (mBtnShowTitle != null)
        {
            // The toggle starts unchecked and sends each change to OnToggleShowTitle.
            mBtnShowTitle.Init(false, OnToggleShowTitle);
        }

        if (mHelpCtrl != null)
        {
            mHelpCtrl.SetHelp(
                SystemTips.GetTipsContent("LWStar_HelpTitle"),
                LWStarDataMgr.HelpDoc);
        }

        UIUtils.SetActive(mLblNoneTips, !_isShowBtn);
    }

    private void AttachPhotoCapture()
    {
        PhotoCaptureControl.AttachPhotoCapture(mPhotoDock);
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        // Each enable shows the ranking detail and hides the option object.
        UIUtils.SetActive(m_RankingDetail, true);

        UIUtils.SetActive(m_Option, false);
    }

    public override void HideUI()
    {
        // Detaches before the base hide, pairing with the delayed attach in InitUI.
        PhotoCaptureControl.DettachPhotoCapture();

        base.HideUI();
    }

    #endregion

    #region Callbacks

    private void OnToggleShowTitle(bool isShow)
    {
        if (mDanceStarHallScene != null)
        {
            mDanceStarHallScene.ShowPlayerTitle(isShow);
        }
    }

    private void OnClickBtnHelp()
    {
        if (mHelpCtrl != null)
        {
            mHelpCtrl.Show();
        }
    }

    private void OnClickBtnRanking()
    {
        RequestRankingDetailData();
    }

    private void OnGetSeeRankingListRes(GameMsgBase Msg)
    {
        var _response = Msg as GameMsg_S2C_LWStar_SeeRankingList;

        // Messages of another type fail the as-cast and are ignored. The grid takes the page index
        // and total count straight from the reply.
        if (_response != null && m_RankingDetail != null)
        {
            m_RankingDetail.gameObject.SetActive(true);
            mRankingDetailGrid.InitData(
                _response.m_RankingInfos, _response.m_PageIndex, _response.m_TotalShowNum);
        }
    }

    private void RequestRankingDetailData()
    {
        GameMsg_C2S_LWStar_SeeRankingList _request = new GameMsg_C2S_LWStar_SeeRankingList();
        // Always asks for page 0, with a page size equal to the number of entries the detail unit
        // displays.
        _request.m_PageIndex = 0;
        _request.m_PageSize = mRankingDetailUnit.ItemCount;
        NetworkMgr.SendMsg(_request);

        // The wait is keyed to the reply's message type.
        MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_LWStar_SeeRankingList);
    }

    private void OnClickCloseRankingDetail()
    {
        UIUtils.SetActive(m_RankingDetail, false);
    }

    #endregion
}
