/*
 * Decodes the shop's answer to GameMsg_C2S_MallBuy, one byte of result.
 */
namespace LoveDance.Client.Network.Mall
{
    /// <summary>
    /// Result 0 is success.
    /// </summary>
    public class GameMsg_S2C_MallMallBuyResult : GameMsgBase
    {
        public byte nResult;

        public GameMsg_S2C_MallMallBuyResult()
            : base(GameMsgType.MSG_S2C_MALL_BUYRESULT)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The byte is the whole payload; the bought good is not named in it.
            nResult = DataIn.GetByte();
            return true;
        }
    }
}
