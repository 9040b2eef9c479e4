using System.Collections.Generic;

namespace LoveDance.Client.Network.MagicArray
{
    /// <summary>
    /// A model a magic array shows: its sex, its look (a row of the transform table), then its
    /// actions, each an animation name and the effect it plays (empty for none).
    /// </summary>
    public class MagicArrayAvatorInfo : IDoDecode
    {
        public bool IsBoy;
        public uint m_nTransformId;
        public Dictionary<string, string> m_actionEffectDic = new Dictionary<string, string>();

        /// <summary>A model with no look is not shown.</summary>
        public bool IsVaild()
        {
            return m_nTransformId != 0;
        }

        public void doDecode(NetReadBuffer DataIn)
        {
            IsBoy = DataIn.GetBool();
            m_nTransformId = DataIn.GetUInt();
            m_actionEffectDic.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; i++)
            {
                string action = DataIn.GetPerfixString();
                m_actionEffectDic[action] = DataIn.GetPerfixString();
            }
        }
    }
}
