using System.Collections.Generic;

namespace LoveDance.Client.Common
{
    /// <summary>
    /// What the item bag picker (ui_itembagpick) is opened with: the window it comes from, the
    /// cloth slots it offers and the cloth shown at first, whether it keeps to permanent cloth,
    /// the opener's own data (the selection contest gives its theme), and the callback that gets
    /// the picked cloth when the player saves.
    /// </summary>
    public class ItemBagPickParam
    {
        public UIFlag m_UIFrom = UIFlag.none;
        public Callback<Dictionary<ItemCloth_Type, uint>> m_SaveCallBack = null;
        public ItemCloth_Type[] m_ClothTypeArr = null;
        public bool m_PermanentFilter = false;
        public Dictionary<ItemCloth_Type, uint> m_DefaultShow = null;
        public object m_OtherData = null;
    }
}
