/*
 * Applies the server's refreshes of the main player's money, points, bound points, level,
 * experience, transform id and items to that player's data. RegistNetMessage binds six attribute
 * refresh types to one handler, OnRefreshAttr, which picks the field by the message's runtime
 * type. It binds the item refresh to OnRefreshItem, which passes each listed item to the player's
 * item store. Both handlers read CommonLogicData.MainPlayer when a message arrives and drop the
 * message when there is no player yet, so a refresh that comes before the player exists is lost
 * rather than queued.
 */
using LoveDance.Client.Network;
using LoveDance.Client.Network.Player;

namespace LoveDance.Client.Logic.Role
{
    /// <summary>
    /// Sets the main player's attributes and items from the server's refreshes, before the windows
    /// listening for the same messages show them again.
    /// </summary>
    public class PlayerLogic : BaseLogic
    {
        public PlayerLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public static PlayerLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new PlayerLogic(netObserver);
        }

        public override void RegistNetMessage()
        {
            base.RegistNetMessage();

            // All six attribute refreshes share OnRefreshAttr. A new attribute message needs both
            // a line here and a branch there; without the branch it reaches the handler and
            // changes nothing.
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshMoney, OnRefreshAttr);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshPt, OnRefreshAttr);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshPtBind, OnRefreshAttr);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshLevel, OnRefreshAttr);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshExp, OnRefreshAttr);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshTransformID, OnRefreshAttr);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshItem, OnRefreshItem);
        }

        /// <summary>
        /// The attribute the refresh names takes its new value.
        /// </summary>
        void OnRefreshAttr(GameMsgBase msg)
        {
            PlayerBase player = CommonLogicData.MainPlayer;
            PlayerAttr attr = player != null ? player.RoleAttr : null;
            if (attr == null)
            {
                return;
            }
            // The chain tests the message's runtime type in order, and the first match sets
            // exactly one field.
            if (msg is GameMsg_S2C_RefreshMoney)
            {
                attr.Money = ((GameMsg_S2C_RefreshMoney)msg).m_nMoney;
            }
            else if (msg is GameMsg_S2C_RefreshPt)
            {
                attr.Pt = ((GameMsg_S2C_RefreshPt)msg).m_nPt;
            }
            else if (msg is GameMsg_S2C_RefreshPtBind)
            {
                attr.PtBind = ((GameMsg_S2C_RefreshPtBind)msg).m_nPtBind;
            }
            else if (msg is GameMsg_S2C_RefreshLevel)
            {
                attr.Level = ((GameMsg_S2C_RefreshLevel)msg).m_nLevel;
            }
            else if (msg is GameMsg_S2C_RefreshExp)
            {
                attr.Exp = ((GameMsg_S2C_RefreshExp)msg).m_nExp;
            }
            else if (msg is GameMsg_S2C_RefreshTransformID)
            {
                attr.TransformID = ((GameMsg_S2C_RefreshTransformID)msg).m_nTransformID;
            }
        }

        void OnRefreshItem(GameMsgBase msg)
        {
            GameMsg_S2C_RefreshItem res = msg as GameMsg_S2C_RefreshItem;
            PlayerBase player = CommonLogicData.MainPlayer;
            if (res != null && player != null && player.RoleItem != null)
            {
                // Items are applied one at a time in the server's order, so if the list holds the
                // same item twice, the later entry is applied last.
                for (int i = 0; i < res.m_ListItem.Count; i++)
                {
                    player.RoleItem.RefreshItem(res.m_ListItem[i]);
                }
            }
        }
    }
}
