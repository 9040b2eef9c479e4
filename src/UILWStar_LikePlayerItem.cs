/*
 * Renders one player row in the privilege panel's overlapped grid. The grid hands in a
 * LWStarPlayerEntity and the owning UILWStar_LikeCtrl. FillData then writes the name, sex icon,
 * fit degree or its locked marker, the title for the player's charm level, and a button label
 * keyed by the controller's privilege ID. The photo loads in a coroutine helper created on first
 * use; each fill restarts it and DestroyItem stops it. The button asks the controller to use its
 * privilege on this row's role ID.
 */
#region Using

using System.Collections;
using System.Collections.Generic;

using LoveDance.Client.Data;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Data.Title;
using LoveDance.Client.Logic;
using LoveDance.Client.Network.LWStar;
using LoveDance.Client.Common;

#endregion

using UnityEngine;

public class UILWStar_LikePlayerItem : OverlappedItemBase
{
	[SerializeField]
	private Glob_UIPhoto 		mPlayerPhoto 		= null;

	[SerializeField]
	private UISprite 			mSpriteSex 			= null;
	
	[SerializeField]
	private UILabel 			mLabelPlayerName 	= null;
	
	[SerializeField]
	private UIImageButton 		mImageBtn 			= null;
	
	[SerializeField]
	private UILabel 			mLabelBtnName 		= null;

	[SerializeField]
	private float 				mTitleScale 		= 1.0f;

    [SerializeField]
    private HornUIParam         mTitleShow          = null;

    [SerializeField]
    private GameObject          mFitDegreeRoot      = null;

    [SerializeField]
    private UILabel             mFitDegreeLbl       = null;

    [SerializeField]
    private GameObject          mFitDegreeLocked    = null;

    #region Field

    /// <summary>
    /// Created on first use by CoroutineLoadPhoto, running LoadPhoto.
    /// </summary>
    private CoroutineHelper mCoroutineLoadPhoto = null;

    #region Object

    private UILWStar_LikeCtrl mLikePanelCtrl        = null;

    private LWStarPlayerEntity mPlayerInfo          = null;

    #endregion

    #endregion

    #region Prop

    private CoroutineHelper CoroutineLoadPhoto
    {
        get
        {
            mCoroutineLoadPhoto = mCoroutineLoadPhoto ?? new CoroutineHelper(this, LoadPhoto);

            return mCoroutineLoadPhoto;
        }
    }

    #endregion

    #region Override

    public override void InitItem(object data)
    {
        if (data != null)
        {
            // A null data keeps the previously assigned player, so the row refills with its old
            // contents.
            mPlayerInfo = (LWStarPlayerEntity)data;
        }

        FillData();
    }

    public override void RefreshItem()
    {
        FillData();
    }

    public override void DestroyItem()
    {
        if (mTitleShow != null)
        {
            mTitleShow.Release();
        }

        CoroutineLoadPhoto.StopCoroutine();
    }

	public override void SetOverlappedItemCtrl (object ctrl,UISimpleGrid grid)
	{
		// The grid passes the panel controller as ctrl; a controller of another type would throw
		// on the cast.
		mLikePanelCtrl = (UILWStar_LikeCtrl)ctrl;
	}

    #endregion

    #region Callback

    private void OnClickBtn()
    {
        if (mLikePanelCtrl != null && mPlayerInfo != null)
        {
            mLikePanelCtrl.UsePrivilege(mPlayerInfo.RoleID);
        }
    }

    #endregion


    #region InnerMethod

    private void FillData()
    {
        if(mPlayerInfo != null)
        {
            UIUtils.LabelShow(mLabelPlayerName, mPlayerInfo.RoleName);

            if(mLikePanelCtrl != null)
            {
                // The tips key ends in the privilege ID, so each privilege needs its own label
                // entry.
                UIUtils.LabelShow(mLabelBtnName, 
                    SystemTips.GetTipsContent("LWStar_LikePanel_BtnName_" + mLikePanelCtrl.PrivilegeID));
            }

            UIUtils.SpriteShow(mSpriteSex, (mPlayerInfo.Sex == (byte) Sex_Type.ST_MALE ? "t_nan" : "t_nv"));

            // Fit degree is shown only for star friends, and a nonzero locked degree replaces the
            // number with the locked marker.
            UIUtils.SetActive(mFitDegreeRoot, mPlayerInfo.FriendInfo.m_IsStar);

            UIUtils.LabelShow(mFitDegreeLbl, mPlayerInfo.FriendInfo.m_FitDegree);

            UIUtils.SetActive(mFitDegreeLocked, mPlayerInfo.FriendInfo.m_StarLockedDegree != 0);

            UIUtils.SetActive(mFitDegreeLbl, mPlayerInfo.FriendInfo.m_StarLockedDegree == 0);

            if (mTitleShow != null)
            {
                int titleID = LWStarDataMgr.GetTitleIDByCharmLv(mPlayerInfo.CharmLv);//相应充能等级的称号ID

                CTitleInfo titleInfo = TitleDataMgr.GetTitleInfoByID(titleID);

                // If the charm level has no title, the title display is hidden.
                if(titleInfo != null)
                {
                    mTitleShow.ShowTitle(titleInfo.m_UIIconName, titleInfo.m_TitleEffectWidth, mTitleScale);
                }
                else
                {
                    mTitleShow.Hide();
                }
            }

            // Restarted on every fill so that the photo follows the current player.
            CoroutineLoadPhoto.StartCoroutine(true);
        }
    }

	private IEnumerator LoadPhoto()
	{
        if(mPlayerPhoto != null)
        {
		    // Steps the photo loader's enumerator one frame at a time inside this coroutine.
		    IEnumerator itor = mPlayerPhoto.LoadPhoto(mPlayerInfo.RoleID, (Sex_Type)mPlayerInfo.Sex, PhotoType.PT_FRIENDSOMEONE_MAIN);

		    while (itor.MoveNext())
			    yield return null;
        }
        else
        {
            // Still yields once when there is no photo widget.
            yield return null;
        }
	}
	#endregion
}
