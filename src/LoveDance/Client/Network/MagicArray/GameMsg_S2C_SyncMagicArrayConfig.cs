using System.Collections.Generic;
using LoveDance.Client.Logic.MagicArray;

namespace LoveDance.Client.Network.MagicArray
{
    /// <summary>
    /// Answers the magic array config request (GameMsg_C2S_RequestMagicArrayConfig): whether the
    /// magic arrays are open, the item the exchange spends, then each array's config.
    /// </summary>
    public class GameMsg_S2C_SyncMagicArrayConfig : GameMsgBase
    {
        public bool m_bIsOpen;
        public uint m_nExchangeItemID;
        public List<MagicArrayInfo> m_ListMagicArray = new List<MagicArrayInfo>();

        public GameMsg_S2C_SyncMagicArrayConfig()
            : base(GameMsgType.MSG_S2C_SyncMagicArrayConfig)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_bIsOpen = DataIn.GetBool();
            m_nExchangeItemID = DataIn.GetUInt();
            m_ListMagicArray = DataIn.GetList<MagicArrayInfo>();
            return true;
        }
    }
}
