/*
 * One pickable partner marker. InitSelectItem stores the role and controller only for a nonzero
 * id, and ShowSelectItem shows the marker only then and only while that role is a dancer in the
 * room. OnSelectPartner sends the choice to the server and hides every marker through the
 * controller.
 */
using UnityEngine;
using LoveDance.Client.Logic.Room;
using LoveDance.Client.Common;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Room;

public class HeartBeatSelectItem : MonoBehaviour {

    [SerializeField]
    private ParticleSystem m_SelectParticle;

    private bool m_Valid;

    private uint m_RoleID;

    private HeartBeatSelectControl m_Control;

    public void InitSelectItem(uint roleId, HeartBeatSelectControl control)
    {
        if(roleId != 0)
        {
            m_Valid = true;
            m_RoleID = roleId;

            m_Control = control;
        }
    }

    public void ShowSelectItem()
    {
        var playerInfo = RoomData.GetPlayerInfoByID(RoleRoomType.Dancer, m_RoleID);
        if (m_Valid && playerInfo != null)
        {
            this.gameObject.SetActive(true);
        }
    }

    void OnSelectPartner()
    {
        // A marker with no role set sends nothing; m_Control is set only on that same path.
        if(m_Valid)
        {
            NetworkMgr.SendMsg(new GameMsg_C2S_SelectPartner()
            {
                m_PartnerID = this.m_RoleID
            });

            m_Control.HideSelectItem();
        }
    }

    void Start()
    {
        Vector3 deltaScale = Vector3.one;
        deltaScale = CommonFunc.GetRootScale(this.m_SelectParticle.gameObject);

        m_SelectParticle.transform.localScale = deltaScale;
    }
}
