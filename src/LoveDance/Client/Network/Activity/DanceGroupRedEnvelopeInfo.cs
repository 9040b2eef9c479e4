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
    }
}
