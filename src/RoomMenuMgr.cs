/*
 * Forwards room-level menu requests to one RoomMenuGrid, hiding it in diamond rooms and laying it
 * out again only for normal rooms.
 */
using LoveDance.Client.Logic.Room;
using UnityEngine;


public class RoomMenuMgr : MonoBehaviour
{
	[SerializeField]
	private RoomMenuGrid m_Menu;

    /// <summary>
    /// Scale of the grid object, which the grid uses to convert its offsets.
    /// </summary>
    public Vector3 MenuLocalScale { get { return m_Menu.transform.localScale; } }

    public void ShowRedPoint()
    {
        m_Menu.RefreshMenuNew();
    }

    public void ShowMenu()
    {
        if (RoomData.IsDiamondRoom)
        {
            m_Menu.SetHide();
        }
        else
        {
            m_Menu.OnShow();
        }
    }

    public void HideMenu()
    {
        m_Menu.OnHide();
    }

    public void ResetUI()
    {
        m_Menu.SendHideEvent();
    }

    public void NormalMenuReset()
    {
        if (RoomData.RoomType == LoveDance.Client.Common.CreateRoomType.Normal)
        {
            m_Menu.OnMenuInit();
        }
    }
    
}
