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

            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshMoney, OnRefreshMoney);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshPt, OnRefreshPt);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshPtBind, OnRefreshPtBind);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshLevel, OnRefreshLevel);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshExp, OnRefreshExp);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshTransformID, OnRefreshTransformID);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshItem, OnRefreshItem);
        }

        static PlayerAttr MainPlayerAttr()
        {
            PlayerBase player = CommonLogicData.MainPlayer;
            return player != null ? player.RoleAttr : null;
        }

        void OnRefreshMoney(GameMsgBase msg)
        {
            GameMsg_S2C_RefreshMoney res = msg as GameMsg_S2C_RefreshMoney;
            PlayerAttr attr = MainPlayerAttr();
            if (res != null && attr != null)
            {
                attr.Money = res.m_nMoney;
            }
        }

        void OnRefreshPt(GameMsgBase msg)
        {
            GameMsg_S2C_RefreshPt res = msg as GameMsg_S2C_RefreshPt;
            PlayerAttr attr = MainPlayerAttr();
            if (res != null && attr != null)
            {
                attr.Pt = res.m_nPt;
            }
        }

        void OnRefreshPtBind(GameMsgBase msg)
        {
            GameMsg_S2C_RefreshPtBind res = msg as GameMsg_S2C_RefreshPtBind;
            PlayerAttr attr = MainPlayerAttr();
            if (res != null && attr != null)
            {
                attr.PtBind = res.m_nPtBind;
            }
        }

        void OnRefreshLevel(GameMsgBase msg)
        {
            GameMsg_S2C_RefreshLevel res = msg as GameMsg_S2C_RefreshLevel;
            PlayerAttr attr = MainPlayerAttr();
            if (res != null && attr != null)
            {
                attr.Level = res.m_nLevel;
            }
        }

        void OnRefreshExp(GameMsgBase msg)
        {
            GameMsg_S2C_RefreshExp res = msg as GameMsg_S2C_RefreshExp;
            PlayerAttr attr = MainPlayerAttr();
            if (res != null && attr != null)
            {
                attr.Exp = res.m_nExp;
            }
        }

        void OnRefreshTransformID(GameMsgBase msg)
        {
            GameMsg_S2C_RefreshTransformID res = msg as GameMsg_S2C_RefreshTransformID;
            PlayerAttr attr = MainPlayerAttr();
            if (res != null && attr != null)
            {
                attr.TransformID = res.m_nTransformID;
            }
        }

        void OnRefreshItem(GameMsgBase msg)
        {
            GameMsg_S2C_RefreshItem res = msg as GameMsg_S2C_RefreshItem;
            PlayerBase player = CommonLogicData.MainPlayer;
            if (res != null && player != null && player.RoleItem != null)
            {
                for (int i = 0; i < res.m_ListItem.Count; i++)
                {
                    player.RoleItem.RefreshItem(res.m_ListItem[i]);
                }
            }
        }
    }
}
