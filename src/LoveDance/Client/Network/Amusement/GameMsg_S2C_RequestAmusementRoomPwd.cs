namespace LoveDance.Client.Network.Amusement
{
    public class GameMsg_S2C_RequestAmusementRoomPwd : GameMsgBase
    {
        public GameMsg_S2C_RequestAmusementRoomPwd()
            : base(GameMsgType.MSG_S2C_AmuseRoomRequirePwd)
        {
        }
    }
}
