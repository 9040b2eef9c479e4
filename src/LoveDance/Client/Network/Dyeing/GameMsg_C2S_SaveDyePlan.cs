/*
 * Pairs the request to save a dye plan with its reply. The request writes the plan number and a
 * Color through PutColor. The reply reads an error byte, the plan number and an int that
 * ColorUtility.GetColor turns back into a Color. Both return false without touching the buffer
 * when it is null.
 */
using UnityEngine;

namespace LoveDance.Client.Network.Dyeing
{
    public class GameMsg_C2S_SaveDyePlan : GameMsgBase
    {
        public uint m_nPlan;
        public Color m_nColor;

        public GameMsg_C2S_SaveDyePlan()
            : base(GameMsgType.MSG_C2S_SaveDyePlan)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            if (DataOut != null)
            {
                DataOut.PutUInt(m_nPlan);
                DataOut.PutColor(m_nColor);
                return true;
            }

            return false;
        }
    }

    public class GameMsg_S2C_SaveDyePlanRes : GameMsgBase
    {
        public byte m_nError;
        public uint m_nPlan;
        public Color m_nColor;

        public GameMsg_S2C_SaveDyePlanRes()
            : base(GameMsgType.MSG_S2C_SaveDyePlanRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                m_nError = DataIn.GetByte();
                m_nPlan = DataIn.GetUInt();
                m_nColor = ColorUtility.GetColor(DataIn.GetInt());
                return true;
            }

            return false;
        }
    }
}
