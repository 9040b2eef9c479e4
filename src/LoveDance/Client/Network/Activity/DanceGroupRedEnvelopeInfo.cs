using System.Collections.Generic;

namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// The dance group red envelope activity: its time, texts and rules.
    /// </summary>
    public class DanceGroupRedEnvelopeInfo
    {
        public uint m_nStartTime;
        public uint m_nEndTime;
        public string m_Title = string.Empty;
        public string m_Content = string.Empty;
        public List<RedEnvelopeElem> m_ListRedEnvelopeElem = new List<RedEnvelopeElem>();

        /// <summary>
        /// Reads start and end (seconds since 1970), title, text, then a ushort count of rules,
        /// each as RedEnvelopeElem reads itself.
        /// </summary>
        public void doDecode(NetReadBuffer DataIn)
        {
            m_nStartTime = DataIn.GetUInt();
            m_nEndTime = DataIn.GetUInt();
            m_Title = DataIn.GetPerfixString();
            m_Content = DataIn.GetPerfixString();
            m_ListRedEnvelopeElem.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                RedEnvelopeElem elem = new RedEnvelopeElem();
                elem.doDecode(DataIn);
                m_ListRedEnvelopeElem.Add(elem);
            }
        }
    }
}
