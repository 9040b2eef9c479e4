/*
 * Popup of options for a ranking entry: view the info card or add the player as a friend. OnShow
 * decides whether the add friend button fits, sizes the background to match and places the popup
 * vertically beside the target row, inside the top-left and bottom-right markers on screen. Each
 * option sends its request for the stored entry and then hides the popup.
 */
using LoveDance.Client.Logic.Friend;
using LoveDance.Client.Network.Friend;
using LoveDance.Client.Network.LWStar;
using UnityEngine;

public class UIHitDuck_RankingDetailScan : MonoBehaviour
{
    [SerializeField]
    private Transform m_TL;

    [SerializeField]
    private Transform m_BR;

    [SerializeField]
    private Camera m_Camera;

    [SerializeField]
    private Transform m_BackgroundTran;

    [SerializeField]
    private Transform m_OptionParentTran;

    [SerializeField]
    private GameObject m_MakeFriendBtn;

    [SerializeField]
    private float m_BackgroundHeight;

    private LWStarRankingInfo m_RankingInfo = null;

    public void OnShow(Transform targetTran, LWStarRankingInfo info)
    {
        // With no entry, adding is treated as possible.
        bool canAdd = info != null ? !FriendData.IsInFriendList(info.mRoleId) : true;
        Vector3 backgoundScale = m_BackgroundTran.localScale;
        // The background is one unit tall per option, so showing the add friend button doubles its
        // height.
        backgoundScale.y = canAdd ? (2f * m_BackgroundHeight) : m_BackgroundHeight;
        m_BackgroundTran.localScale = backgoundScale;
        UIUtils.SetActive(m_MakeFriendBtn, canAdd);
        SetOptionPosition(targetTran);
        m_RankingInfo = info;
    }

    private void SetOptionPosition(Transform targetTran)
    {
        // This is read after OnShow has resized the background, so placement uses the new height.
        Vector3 backgoundScale = m_BackgroundTran.localScale;
        Vector3 canvasTLPos = m_Camera.WorldToScreenPoint(m_TL.position);
        Vector3 canvasBRPos = m_Camera.WorldToScreenPoint(m_BR.position);
        // 在背景的上方
        Vector3 targetPos = targetTran.localPosition;
        targetPos.y += backgoundScale.y / 2f;
        Vector3 parentPos = targetTran.parent.TransformPoint(targetPos);
        parentPos.z = 0f;
        Vector3 targetWorldPosition = targetTran.position;
        targetWorldPosition.z = 0f;
        
        Vector3 basePos = m_Camera.WorldToScreenPoint(targetWorldPosition);
        // The screen distance between the target and a point half a background height above it.
        Vector3 screenPos = m_Camera.WorldToScreenPoint(parentPos) - basePos;
        // Moves the centre back inside the bounds when it passes them. For example, with a top
        // bound of 700, a base of 690 and an offset of 40, 690 + 20 passes 700, so the base
        // becomes 680.
        if (basePos.y + screenPos.y / 2f > canvasTLPos.y)
        {
            basePos.y = canvasTLPos.y - screenPos.y / 2f;
        }
        else if(basePos.y - screenPos.y / 2f < canvasBRPos.y)
        {
            basePos.y = canvasBRPos.y + screenPos.y / 2f;
        }
        
        // basePos keeps the depth from the z=0 projection, so the point maps back onto the same
        // plane.
        Vector3 worldPos = m_Camera.ScreenToWorldPoint(basePos);

        Vector3 oldOptionParentPos = m_OptionParentTran.position;
        // Only y changes; the option parent keeps its own x and z.
        oldOptionParentPos.y = worldPos.y;
        m_OptionParentTran.position = oldOptionParentPos;

        gameObject.SetActive(true);
    }

    private void OnClickHideObject()
    {
        gameObject.SetActive(false);
    }

    private void OnClickScanInfo()
    {
        if (null != m_RankingInfo)
        {
            // The popup closes whether or not there is an entry.
            MainLogic.RequestViewInfocard(m_RankingInfo.mRoleId);
        }
        gameObject.SetActive(false);
    }

    private void OnClickMakeFriend()
    {
        if (null != m_RankingInfo)
        {
            // Only the role id and name are filled in for the friend request.
            MainLogic.RequestAddFriend(new FriendInfo()
            {
                m_nRoleID = m_RankingInfo.mRoleId,
                m_strRoleName = m_RankingInfo.mRoleName,
            }, true);
        }
        gameObject.SetActive(false);
    }
}
