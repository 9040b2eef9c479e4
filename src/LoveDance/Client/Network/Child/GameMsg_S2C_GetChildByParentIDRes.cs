namespace LoveDance.Client.Network.Child
{
    /// <summary>
    /// The child the asked role has out; BringOutID 0 when it has none out.
    /// </summary>
    public class GameMsg_S2C_GetChildByParentIDRes : GameMsgBase
    {
        public ChildAttr m_GetChildInfo;

        public GameMsg_S2C_GetChildByParentIDRes()
            : base(GameMsgType.MSG_S2C_GetChildByParentIDRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_GetChildInfo = new ChildAttr();
            m_GetChildInfo.DoDecode(DataIn);
            return true;
        }
    }
}
