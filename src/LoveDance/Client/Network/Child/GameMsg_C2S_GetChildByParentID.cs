namespace LoveDance.Client.Network.Child
{
    public class GameMsg_C2S_GetChildByParentID : GameMsgBase
    {
        public GameMsg_C2S_GetChildByParentID()
            : base(GameMsgType.MSG_C2S_GetChildByParentID)
        {
        }
    }
}
