/*
 * Server reply to a dye request: error, item id, part index and color, read in that order. The
 * color is kept as a raw int rather than converted to a Color, and a null buffer returns false.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Network.Dyeing
{
	public class GameMsg_S2C_DyeClothRes : GameMsgBase
	{
		public DyeingError 		m_Error;
		public uint 			m_ItemId;
		public byte 			m_PartIndex;
		public int  			m_Color; 

		public GameMsg_S2C_DyeClothRes () 
			: base (GameMsgType.MSG_S2C_DyeClothRes)
		{

		}

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                m_Error = (DyeingError)DataIn.GetByte();
                m_ItemId = DataIn.GetUInt();
                m_PartIndex = DataIn.GetByte();
                m_Color = DataIn.GetInt();
                return true;
            }

            return false;

        }
	}
}
