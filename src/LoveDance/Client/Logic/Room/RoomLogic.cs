using LoveDance.Client.Network;
using LoveDance.Client.Network.Room;

namespace LoveDance.Client.Logic.Room
{
    /// <summary>
    /// Keeps RoomData up to date with what the server tells of the room during a dance: the room's
    /// dance mode and each player's team, and the heart-beat teams' sweet values.
    /// </summary>
    public class RoomLogic : BaseLogic
    {
        public RoomLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public static RoomLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new RoomLogic(netObserver);
        }

        public override void RegistNetMessage()
        {
            base.RegistNetMessage();

            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateWholeRoomTeamInfo, OnUpdateWholeRoomTeamInfo);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateSweetValue, OnUpdateHeartBeatMark);
        }

        private void OnUpdateWholeRoomTeamInfo(GameMsgBase msg)
        {
            GameMsg_S2C_UpdateWholeRoomTeamInfo teamMsg = msg as GameMsg_S2C_UpdateWholeRoomTeamInfo;
            if (teamMsg != null)
            {
                RoomData.UpdateTeamInfo(teamMsg.m_RoomDanceMode, teamMsg.m_ListRoleRoomTeamInfo);
            }
        }

        private void OnUpdateHeartBeatMark(GameMsgBase msg)
        {
            GameMsg_S2C_UpdateHeartBeatMark markMsg = msg as GameMsg_S2C_UpdateHeartBeatMark;
            if (markMsg != null)
            {
                RoomData.UpdateHeartBeatMarks(markMsg.m_HeartBeatMarkInfo);
            }
        }
    }
}
