/*
 * Server reply with the cloth decompose configs: an array of CClothDecomposeConfig read by
 * GetArray, followed by the IsOpen bool, which therefore sits after every config on the wire.
 */
namespace LoveDance.Client.Network.ClothDecompose
{
    public class GameMsg_S2C_GetClothDecomposeInfoResult : GameMsgBase
    {

        public CClothDecomposeConfig[] m_listConfig;
        public bool IsOpen; 
         
        public GameMsg_S2C_GetClothDecomposeInfoResult()
            : base( GameMsgType.MSG_S2C_GetClothDecomposeInfoResult)
        {

        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                m_listConfig = DataIn.GetArray<CClothDecomposeConfig>(); 
                IsOpen = DataIn.GetBool();
                return true;
            }
            return false;
        } 
    }
}
