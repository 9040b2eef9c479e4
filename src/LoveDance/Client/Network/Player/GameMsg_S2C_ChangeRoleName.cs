namespace LoveDance.Client.Network.Player
{
    public class GameMsg_S2C_ChangeRoleName : GameMsgBase
    {
        public GameMsg_S2C_ChangeRoleName()
            : base(GameMsgType.MSG_S2C_ChangeRoleNameResultNew)
        {
        }
    }
}
