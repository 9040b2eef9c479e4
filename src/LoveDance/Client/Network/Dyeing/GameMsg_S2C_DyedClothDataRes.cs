/*
 * Decodes the full dyed cloth data: an array of DyeingClothInfo records, then a ushort count of
 * saved dye plans keyed by plan index.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;
using UnityEngine;

namespace LoveDance.Client.Network.Dyeing
{
	public class GameMsg_S2C_DyedClothDataRes : GameMsgBase
	{
		public GameMsg_S2C_DyedClothDataRes () 
			: base (GameMsgType.MSG_S2C_DyedClothDataRes)
		{

		}
        public DyeingClothInfo[] DyeingClothInfos { get; private set; }

        public Dictionary<uint,int> m_nDyePlan { get; private set; }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                DyeingClothInfos = DataIn.GetArray<DyeingClothInfo>();

                // A fresh dictionary is built on each decode, so earlier plans are dropped.
                m_nDyePlan = new Dictionary<uint, int>();
                ushort schemeCount = DataIn.GetUShort();
                for (ushort i = 0; i < schemeCount; ++i)
                {
                    // Read as a ushort and widened to uint for the dictionary key.
                    uint schemeIndex = DataIn.GetUShort();
                    int dyeingcolor = DataIn.GetInt();
                    // Duplicate indexes keep the first color: entries (2, 100) then (2, 200) leave
                    // plan 2 at 100.
                    if (!m_nDyePlan.ContainsKey(schemeIndex))
                    {
                        m_nDyePlan[schemeIndex] = dyeingcolor;
                    }
                }
                return true;
            }

            return false;
        }
	}
}
