/*
 * Runs a privilege's use panel. InitUI stores the privilege, fills the shared header, the title
 * and the used-count label, and sets up one tab per target type up to the number of tab objects,
 * hiding the rest. The player list arrives through OnLookPrivilegeRes, where each entity gets
 * friend info attached and the list is sorted before the overlapped grid is refreshed with this
 * controller as owner. Items call UsePrivilege with a role ID, which is remembered so that
 * OnUsePrivilegeRes can remove that player and refresh the count.
 */
#region Using

using LoveDance.Client.Data.LWStar;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Friend;
using LoveDance.Client.Logic.LWStar;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Friend;
using LoveDance.Client.Network.LWStar;

#endregion

using UnityEngine;
using System.Collections.Generic;

public class UILWStar_LikeCtrl : MonoBehaviour
{
    [SerializeField]
    private UILWStar_PrivilegeBaseCtrl mPrivilegeBaseCtrl = null;

    [SerializeField]
    private UILabel mLabelTitle = null;

    [SerializeField]
    private UILabel mLabelSkillCount = null;

    [SerializeField]
    private UILWStar_PlayerTypeTab[] mTabInfoList = null;

    [SerializeField]
    private OverlappedGrid mOverlapGrid = null;

    #region Field

    private List<LWStarPlayerEntity> mCachedPlayer = null;
    /// <summary>
    /// Role ID sent with the last use request; it returns to 0 once that player has been removed
    /// from the list.
    /// </summary>
    private uint mLastBeUsedPlayer = 0;

    protected CLWStarPrivilegeInfo mPrivilegeInfo = null;

    #endregion

    #region Props

    public byte PrivilegeID
    {
        get
        {
            // 0 means no privilege is loaded; items build their button label key from this value.
            return mPrivilegeInfo != null ? mPrivilegeInfo.PrivilegeID : (byte)0;
        }
    }

    #endregion

    #region Methods

    public void InitUI(CLWStarPrivilegeInfo privilegeInfo)
    {
        mPrivilegeInfo = privilegeInfo;

        // The panel is activated even when privilegeInfo is null, and in that case nothing is
        // filled.
        gameObject.SetActive(true);

        if(privilegeInfo != null)
        {
            if(mPrivilegeBaseCtrl != null)
            {
                mPrivilegeBaseCtrl.InitUI(privilegeInfo, false);
            }

            UIUtils.LabelShow(mLabelTitle, privilegeInfo.Name);

            RefreshUseCount();

            var _ranges = privilegeInfo.TargetTypeList;

            if (mTabInfoList != null)
            {
                int _showCount = 0, _length = mTabInfoList.Length;

                // Tabs are numbered from 1. With 5 target types and 3 tabs, tabs 1 to 3 get types
                // 0 to 2, and the other types get no tab.
                for (int i = 0; i < _ranges.Count; i++)
                {
                    if (i >= _length)
                    {
                        break;
                    }

                    mTabInfoList[i].Init(i + 1, _ranges[i], this);

                    _showCount++;
                }

                // Hides the tabs left over from a privilege that had more target types.
                for (int i = _showCount; i < mTabInfoList.Length; i++)
                {
                    mTabInfoList[i].Hide();
                }
            }
        }
    }

    public void UsePrivilege(uint roleID)
    {
        if(mPrivilegeInfo != null)
        {
            // Stored before sending so that the response can find which player to remove.
            mLastBeUsedPlayer = roleID;
            LWStarMsgSender.SendUsePrivilege(mPrivilegeInfo.PrivilegeID, roleID);
        }
    }

    public void OnLookPrivilegeRes(List<LWStarPlayerEntity> playerList)
    {
        // ConvertAll builds a new list, but Converter changes and returns the same entity objects.
        mCachedPlayer = playerList.ConvertAll(Converter);

		// Sort keys in order are online state, star friend, fit degree and charm level, with one
		// flag per key in the same order.
		mCachedPlayer.Sort(new SortComparer<LWStarPlayerEntity>(
			new GetComparable<LWStarPlayerEntity>[]{IsOnLine, IsStarFriend, SortByStarPlayerLevel, ByCharmLevel}, 
			true, true, true, false
		));

        RefreshPlayerList();
    } 

    public void OnUsePrivilegeRes(GameMsgBase msg)
    {
        // Only privilege IDs below 11 remove the target and update the count; for other IDs the
        // list stays as it was.
        if (mPrivilegeInfo != null && mPrivilegeInfo.PrivilegeID < 11)
        {
            RemovePlayer();
            RefreshPlayerList();
            RefreshUseCount();
        }
    }

    #endregion

    #region Callbacks

    private void OnClickCloseBtn()
    {
        // Clearing the info makes PrivilegeID read 0 and makes UsePrivilege do nothing until
        // InitUI runs again.
        mPrivilegeInfo = null;
        mCachedPlayer = null;
        gameObject.SetActive(false);
    }

    #endregion

    #region InnerMethods

    private void RemovePlayer()
    {
        if (mCachedPlayer != null)
        {
            for (int i = 0; i < mCachedPlayer.Count; i++)
            {
                // Removes only the first match and clears the stored ID, so a second response for
                // the same use removes nothing.
                if (mLastBeUsedPlayer == mCachedPlayer[i].RoleID)
                {
                    mCachedPlayer.Remove(mCachedPlayer[i]);
                    mLastBeUsedPlayer = 0;
                    break;
                }
            }
        }
    }

    private void RefreshPlayerList()
    {
        if(mOverlapGrid != null)
        {
            mOverlapGrid.RefreshGrid(mCachedPlayer, this);
        }
    }

    private void RefreshUseCount()
    {
        if(mPrivilegeInfo != null)
        {
            UIUtils.LabelShow(mLabelSkillCount, "LWStar_LikePanelSkillTips",
                LWStarData.GetPrivilegeUsedCount(mPrivilegeInfo.PrivilegeID), mPrivilegeInfo.UseTimes);
        }
    }

    private System.IComparable SortByStarPlayerLevel(LWStarPlayerEntity entity)
    {
        // These key functions treat a null entity as 0 or false.
        return (entity != null ? entity.FriendInfo.m_FitDegree : (ushort)0);
    }

    private System.IComparable IsStarFriend(LWStarPlayerEntity entity)
    {
        return (entity != null ? entity.FriendInfo.m_IsStar : false);
    }

    private System.IComparable IsOnLine(LWStarPlayerEntity entity)
    {
        // A Line of -1 or less counts as offline.
        return (entity != null ? entity.Line > -1 : false);
    }

	private System.IComparable ByCharmLevel(LWStarPlayerEntity entity)
	{
		return entity.CharmLv;
	}

    /// <summary>
    /// Friend info comes from the friend list. Failing that, a new FriendInfo is used, filled from
    /// the blacklist entry if there is one, with its star flag cleared.
    /// </summary>
    private LWStarPlayerEntity Converter(LWStarPlayerEntity entity)
    {
        FriendInfo friendInfo = null;
        if (entity != null)
        {
            friendInfo = FriendData.GetFriend(entity.RoleID);
        }
        if (friendInfo == null)
        {
            friendInfo = new FriendInfo();
            FriendInfo blackFriend = FriendData.GetBlackFriend(entity.RoleID);
            if (blackFriend != null)
            {
                friendInfo.CopyFrom(blackFriend);
                friendInfo.m_IsStar = false;
            }
        }
        entity.FriendInfo = friendInfo != null ? friendInfo : FriendInfo.Friend; 
        return entity;
    }
    #endregion
}
