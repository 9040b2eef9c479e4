/*
 * Handles the server's diamond league sync, copying the remaining challenge count and the server
 * time stamp into DiamondLeagueData. The handler is attached only once RegistNetMessage runs, and
 * CreateLogic builds an instance bound to the given observer.
 */
using LoveDance.Client.Network;
using LoveDance.Client.Network.DiamondLeague;

namespace LoveDance.Client.Logic.DiamondLeague
{
    public class DiamondLeagueLogic : BaseLogic
    {
        public DiamondLeagueLogic(NetMsgObserver netObserver)
            : base(netObserver)
        { }

        public override void RegistNetMessage()
        {
            base.RegistNetMessage();

            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_DiamondLeague_Sync, OnSync);
        }

        public static DiamondLeagueLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new DiamondLeagueLogic(netObserver);
        }

        private void OnSync(GameMsgBase msg)
        {
            GameMsg_S2C_DiamondLeague_Sync res = msg as GameMsg_S2C_DiamondLeague_Sync;
            // Other message types fail the cast and change nothing; otherwise the count and the
            // clock offset are updated together.
            if (res != null)
            {
                DiamondLeagueData.Count = res.Count;
                DiamondLeagueData.SyncServerTime(res.NowTimeStamp);
            }
        }
    }
}
