/*
 * Server reply to a cloth effect request: an error byte cast to ClothEffectDyeError, the item id
 * as a uint and the effect id as an int, in that order. It returns false and reads nothing when
 * DataIn is null.
 */
using LoveDance.Client.Common;


namespace LoveDance.Client.Network.Dyeing
{
	public class GameMsg_S2C_ClothEffectDyeRes : GameMsgBase
	{
        public ClothEffectDyeError m_nError;
        public uint m_nItemId;
        public int m_nEffectId;

		public GameMsg_S2C_ClothEffectDyeRes () 
			: base (GameMsgType.MSG_S2C_ClothEffectDyeRes)
		{

        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                m_nError = (ClothEffectDyeError)DataIn.GetByte();
                m_nItemId = DataIn.GetUInt();
                m_nEffectId = DataIn.GetInt();
                return true;
            }

            return false;
        }
	}
}
