namespace LoveDance.Client.Network.Player
{
    /// <summary>
    /// Tells that the invitation code was bound; it carries no values.
    /// </summary>
    public class GameMsg_S2C_BindInvitationCodeSuc : GameMsgBase
    {
        public GameMsg_S2C_BindInvitationCodeSuc()
            : base(GameMsgType.MSG_S2C_BindInvitationCodeSuc)
        {
        }
    }
}
