namespace LoveDance.Client.Network.MagicArray
{
    /// <summary>
    /// Tells that the magic array at m_nIndex has a free call again.
    /// </summary>
    public class GameMsg_S2C_NoticeFreeCallMagicArray : GameMsgBase
    {
        public ushort m_nIndex;

        public GameMsg_S2C_NoticeFreeCallMagicArray()
            : base(GameMsgType.MSG_S2C_NoticeFreeCallMagicArray)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nIndex = DataIn.GetUShort();
            return true;
        }
    }
}
