/*
 * Client request to dye one part of a cloth item: item id, part index byte and a Color written
 * through PutColor. m_Color starts as white, so an unset color sends white.
 */
using UnityEngine;

namespace LoveDance.Client.Network.Dyeing
{
	public class GameMsg_C2S_DyeClothReq : GameMsgBase
	{
		public uint 			m_ItemId;
		public byte 			m_PartIndex;
        public Color m_Color = Color.white;

		public GameMsg_C2S_DyeClothReq () 
			: base (GameMsgType.MSG_C2S_DyeClothReq)
		{

		}
        public override bool doEncode(NetWriteBuffer DataOut)
        {
            if (DataOut != null)
            {
                DataOut.PutUInt(m_ItemId);
                DataOut.PutByte(m_PartIndex);
                DataOut.PutColor(m_Color);
                return true;
            }

            return false;
        }
	}
}
