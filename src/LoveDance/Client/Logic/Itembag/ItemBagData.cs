using LoveDance.Client.Logic.Child;

namespace LoveDance.Client.Logic.Itembag
{
    /// <summary>
    /// The item bag's state: the items marked new. The store is the one ChildData keeps, so the
    /// marks the child's screens make show in the bag.
    /// </summary>
    public class ItemBagData
    {
        public static ItembagNewItem mItemBagNewItem
        {
            get { return ChildData.mItemBagNewItem; }
        }
    }
}
