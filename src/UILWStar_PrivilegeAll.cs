/*
 * Shows the list of all privileges. InitUI activates the panel and requests privilege info;
 * FillData then refreshes the grid from LWStarDataMgr, with UILWStar_PrivilegeCtrl as the item
 * controller.
 */
#region Using

using LoveDance.Client.Data.LWStar;
using LoveDance.Client.Data;
using LoveDance.Client.Logic.LWStar;

#endregion

using UnityEngine;

public class UILWStar_PrivilegeAll : MonoBehaviour
{
    #region Field


    [SerializeField]
    private OverlappedGrid mOverlapGrid = null;

    [SerializeField]
    private UILWStar_PrivilegeCtrl mPrivilegeControl = null;

    #endregion

    #region InitMethod

	public void InitUI() 
    {
        gameObject.SetActive(true);

        LWStarMsgSender.SendGetPrivilegeInfoReq();
    }

    public void FillData()
    {
        if(mOverlapGrid != null)
        {
            mOverlapGrid.RefreshGrid(LWStarDataMgr.GetPrivilegeInfoList, mPrivilegeControl);
        }
    }

    public void RefreshState()
    {
        // State refreshes are dropped while this panel's own object is inactive.
        if (gameObject.activeSelf)
        {
            if (mOverlapGrid != null)
            {
                mOverlapGrid.RefreshState();
            }
        }
    }

	public void HideUI() 
	{
		gameObject.SetActive (false);
	}

    #endregion
}
