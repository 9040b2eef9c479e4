/*
 * Encodes which new-function mark to close as a one-byte body. NetworkMgr.SendMsg frames it as
 * five bytes: length 3, the two message type bytes, then m_FunctionType.
 */
namespace LoveDance.Client.Network.Player
{
    /// <summary>
    /// Which new-function mark to close.
    /// </summary>
    public class GameMSG_C2S_CloseNewFuntionPoint : GameMsgBase
    {
        public byte m_FunctionType;

        public GameMSG_C2S_CloseNewFuntionPoint()
            : base(GameMsgType.MSG_C2S_CloseNewFuntionPoint)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_FunctionType);
            return true;
        }
    }
}
