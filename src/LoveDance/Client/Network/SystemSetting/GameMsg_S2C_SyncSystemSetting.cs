using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Network.SystemSetting
{
    /// <summary>
    /// The server's system settings: the functions that are open (a ushort count, then each
    /// FunctionSwitch as a ushort), whether top-up and the first top-up are open, and the default move type.
    /// </summary>
    public class GameMsg_S2C_SyncSystemSetting : GameMsgBase
    {
        public List<FunctionSwitch> m_OpenFunctions = new List<FunctionSwitch>();
        public bool m_RechargeOpen = false;
        public bool m_FirstRechargeOpen = false;
        public PlayerMoveType m_DefPlayerMoveType = PlayerMoveType.Walk;

        public GameMsg_S2C_SyncSystemSetting()
            : base(GameMsgType.MSG_S2C_SyncSystemSetting)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                m_OpenFunctions.Add((FunctionSwitch)DataIn.GetUShort());
            }
            m_RechargeOpen = DataIn.GetBool();
            m_FirstRechargeOpen = DataIn.GetBool();
            m_DefPlayerMoveType = (PlayerMoveType)DataIn.GetByte();
            return true;
        }
    }
}
