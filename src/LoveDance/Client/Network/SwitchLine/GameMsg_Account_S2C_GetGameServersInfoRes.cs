/*
 * Receives the account server's line list, the answer to GameMsg_Account_C2S_GetGameServersInfo.
 * Each CGameServerInfo decodes its own id, name, player counts and audition flag.
 */
using System.Collections.Generic;

namespace LoveDance.Client.Network.SwitchLine
{
    /// <summary>
    /// The lines of the game server.
    /// </summary>
    public class GameMsg_Account_S2C_GetGameServersInfoRes : GameMsgBase
    {
        public List<CGameServerInfo> m_GameServerList = new List<CGameServerInfo>();

        public GameMsg_Account_S2C_GetGameServersInfoRes()
            : base(GameMsgType.MSG_Account_S2C_GetGameServersInfoRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The decoded list replaces the empty one made at construction.
            m_GameServerList = DataIn.GetList<CGameServerInfo>();
            return true;
        }
    }
}
