/*
 * Sends a cancel-vehicle request for one scene. doEncode writes only the scene id, as a ushort,
 * two bytes in all.
 */
namespace LoveDance.Client.Network.Vehicle
{
    public class GameMsg_C2S_RequestCancelVehicle : GameMsgBase
    {
        public ushort m_nSceneID;

        public GameMsg_C2S_RequestCancelVehicle()
            : base(GameMsgType.MSG_C2S_RequestCancelVehicle)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUShort(m_nSceneID);
            return true;
        }
    }
}
