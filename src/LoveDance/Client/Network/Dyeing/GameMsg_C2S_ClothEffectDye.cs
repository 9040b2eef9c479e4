/*
 * Client request to apply a cloth effect. It writes the item id as a uint and the effect id cast
 * to int, and returns false when DataOut is null.
 */
namespace LoveDance.Client.Network.Dyeing
{
	public class GameMsg_C2S_ClothEffectDye : GameMsgBase
	{
        public uint m_nItemId;
        public uint m_nEffectId;
		public GameMsg_C2S_ClothEffectDye () : base(GameMsgType.MSG_C2S_ClothEffectDye)
		{

        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            if (DataOut != null)
            {
                DataOut.PutUInt(m_nItemId);
                DataOut.PutInt((int)m_nEffectId);
                return true;
            }

            return false;
        }
	}
}
