/*
 * Decodes the dye state of one cloth item: its item id, then an int array of per-part colors read
 * through GetArray with NetReadBuffer.GetInt. Null input leaves both unset.
 */
using UnityEngine;


namespace LoveDance.Client.Network.Dyeing
{
	public class DyeingClothInfo : IDoDecode
	{
		public DyeingClothInfo ()
		{

		}

        public uint ItemId { get; private set; }
        public int[] DyePartColors { get; private set; }

        public void doDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                ItemId = DataIn.GetUInt();
                DyePartColors = DataIn.GetArray<int>(NetReadBuffer.GetInt);
            }
        }
	}
}
