/*
 * Extends the bag item with a worn flag and an effect id; CItemBase.CreateItem makes one when the
 * item info is equipment.
 */
namespace LoveDance.Client.Network.Item
{
    /// <summary>
    /// 装备类物品，记录是否穿在身上和附加的服饰光效
    /// </summary>
    public class CEquipItem : CItemBase
    {
        public bool m_bEquiped = false;
        public uint m_EffectId = 0;

        public bool IsEquiped
        {
            get { return m_bEquiped; }
            set { m_bEquiped = value; }
        }

        /// <summary>
        /// 服饰的部位，儿童服饰为儿童服饰的部位，都不是时为0
        /// </summary>
        public byte GetClothPos()
        {
            if (m_ItemInfo == null)
            {
                return 0;
            }
            // For child clothing the child type is returned, and the info's own cloth position is
            // not read.
            return m_ItemInfo.IsChildCloth() ? m_ItemInfo.GetChildType() : m_ItemInfo.GetClothPos();
        }
    }
}
