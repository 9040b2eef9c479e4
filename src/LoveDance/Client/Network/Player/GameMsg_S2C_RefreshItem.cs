using System.Collections.Generic;
using LoveDance.Client.Logic.Role;
using LoveDance.Client.Network.Item;

namespace LoveDance.Client.Network.Player
{
    /// <summary>
    /// Tells the player's items that changed, in the form of the player's item data
    /// (PlayerItem.ReadItems); an item whose count is 0 is gone from its column and slot.
    /// </summary>
    public class GameMsg_S2C_RefreshItem : GameMsgBase
    {
        public List<CItemBase> m_ListItem = new List<CItemBase>();

        public GameMsg_S2C_RefreshItem()
            : base(GameMsgType.MSG_S2C_RefreshItem)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_ListItem = PlayerItem.ReadItems(DataIn);
            return true;
        }
    }
}
