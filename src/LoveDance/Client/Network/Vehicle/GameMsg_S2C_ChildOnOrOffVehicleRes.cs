/*
 * Carries the outcome of a child getting on or off a vehicle. doDecode reads exactly one byte into
 * m_nErrorType, so the code runs from 0 to 255.
 */
namespace LoveDance.Client.Network.Vehicle
{
    /// <summary>
    /// Error 0 is success.
    /// </summary>
    public class GameMsg_S2C_ChildOnOrOffVehicleRes : GameMsgBase
    {
        public byte m_nErrorType;

        public GameMsg_S2C_ChildOnOrOffVehicleRes()
            : base(GameMsgType.MSG_S2C_ChildOnOrOffVehicleRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nErrorType = DataIn.GetByte();
            return true;
        }
    }
}
