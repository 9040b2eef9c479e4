/*
 * Holds the data the server sends with amusement-park events. A base class is tagged with an
 * AmusementEvent id, and each subclass decodes its own field layout; durations arrive as 32-bit
 * ints and are stored as floats.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Network.Amusement
{
    public class AmusementEventParam
    {
        /// <summary>
        /// Not read from the buffer; AmusementEventParamFactory.CreateProduct sets it after
        /// creating the object.
        /// </summary>
        public AmusementEvent EventID { get; set; }

        public virtual void DoDecode(NetReadBuffer DataIn)
        {

        }
    }

    public class AmusementEventParam_MerryGoRound : AmusementEventParam
    {
        public float m_Duration;
        public string m_MusicName = string.Empty;

        public override void DoDecode(NetReadBuffer DataIn)
        {
            // Duration first, then music name; the order must match the sender's.
            m_Duration = DataIn.GetInt();
            m_MusicName = DataIn.GetPerfixString();
        }
    }

    public class AmusementEventParam_ExtraExp : AmusementEventParam
    {
        public uint m_RoleID;
        public int m_Exp;

        public override void DoDecode(NetReadBuffer DataIn)
        {
            m_RoleID = DataIn.GetUInt();
            m_Exp = DataIn.GetInt();
        }
    }

    public class AmusementEventParam_PushSwing : AmusementEventParam
    {
        public byte m_PowerLev;
        public float m_Duration;
        public string m_MusicName = string.Empty;

        public override void DoDecode(NetReadBuffer DataIn)
        {
            m_PowerLev = DataIn.GetByte();
            m_Duration = DataIn.GetInt();
        }
    }

    public class AmusementEventParam_UnderseaBoat : AmusementEventParam
    {
        public byte m_DesDock;
        public float m_Duration;

        public override void DoDecode(NetReadBuffer DataIn)
        {
            // The destination dock byte comes before the duration.
            m_DesDock = DataIn.GetByte();
            m_Duration = DataIn.GetInt();
        }
    }
}
