/*
 * Server result of a cloth decompose: an int error code cast to EClothDecomposeError, then two
 * RewardItemElem arrays read by GetArray, debris first and surprise items second; a null buffer
 * returns false and leaves the fields unchanged.
 */
using LoveDance.Client.Common;
namespace LoveDance.Client.Network.ClothDecompose
{
    public class GameMsg_S2C_DecomposeResult : GameMsgBase
    {
        public EClothDecomposeError m_Error;

        public RewardItemElem[] m_listDebris;

        public RewardItemElem[] m_listSurprise;

        public GameMsg_S2C_DecomposeResult()
             : base(GameMsgType.MSG_S2C_ClothDecomposeResult)
        {

        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                m_Error = (EClothDecomposeError)DataIn.GetInt();
                m_listDebris = DataIn.GetArray<RewardItemElem>();
                m_listSurprise = DataIn.GetArray<RewardItemElem>();
                return true;
            }
            return false;
        }
    }
}
