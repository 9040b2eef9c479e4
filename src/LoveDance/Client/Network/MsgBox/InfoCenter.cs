
/*
 * Defines two info center payloads, each decoding itself from the buffer. InfoCenterTranFull holds
 * a full message with icon, title, body and link strings, and MsgKeyInfo holds the short key
 * fields with a read flag.
 */
namespace LoveDance.Client.Network.MsgBox
{
    public class InfoCenterTranFull
    {
        public uint m_id;
        public uint m_updateTime;
        public byte m_group;
        public string m_icon = string.Empty;
        public byte m_type;
        public string m_strTitle = string.Empty;
        public string m_strContext = string.Empty;
        public string m_strHref = string.Empty;

        public InfoCenterTranFull()
        {

        }

        public bool doDecode(NetReadBuffer DataIn)
        {
            m_id = DataIn.GetUInt();
            m_updateTime = DataIn.GetUInt();
            m_group = DataIn.GetByte();
            m_icon = DataIn.GetPerfixString();
            m_type = DataIn.GetByte();
            m_strTitle = DataIn.GetPerfixString();
            m_strContext = DataIn.GetPerfixString();
            m_strHref = DataIn.GetPerfixString();
            return true;
        }
    }

    /// <summary>
    /// 精简的信息体，用于提示用户有新消息，以及在实时推送中推送给客户端
    /// </summary>
    public class MsgKeyInfo
    {
        public uint m_nID;
        public byte m_nType;
        public byte m_nGroupID;
        public uint m_nTimeTicks;
        public bool m_hasRead = false;

        public MsgKeyInfo()
        {

        }

        /// <summary>
        /// Reads id, time, group, type and read flag in that order. This differs from the
        /// id-then-type order that the change notification reads by hand, so the two layouts are
        /// not interchangeable.
        /// </summary>
        public bool doDecode(NetReadBuffer DataIn)
        {
            m_nID = DataIn.GetUInt();
            m_nTimeTicks = DataIn.GetUInt();
            m_nGroupID = DataIn.GetByte();
            m_nType = DataIn.GetByte();
            m_hasRead = DataIn.GetBool();
            return true;
        }
    }
}
