/*
 * Server notice carrying the shop entry indexes to reset, read as a uint array through GetArray
 * with NetReadBuffer.GetUInt as the element reader.
 */
namespace LoveDance.Client.Network.DanceGroup
{
    public class GameMsg_S2C_DanceGroupShopItemReset : GameMsgBase
    {
        public uint[] m_ResetIndexArr;

        public GameMsg_S2C_DanceGroupShopItemReset()
            : base(GameMsgType.MSG_S2C_DanceGroupShopItemReset)
        {

        }
        public override bool doDecode(NetReadBuffer DataIn)
        {

            if (DataIn != null)
            {
                m_ResetIndexArr = DataIn.GetArray<uint>(NetReadBuffer.GetUInt);

                return true;
            }

            // With a null buffer nothing is read, and m_ResetIndexArr keeps its previous value.
            return false;
        }
    }
}
