namespace LoveDance.Client.Network.Child
{
    public class GameMsg_S2C_GetChildByParentIDRes : GameMsgBase
    {
        public GameMsg_S2C_GetChildByParentIDRes()
            : base(GameMsgType.MSG_S2C_GetChildByParentIDRes)
        {
        }
    }
}
