using LoveDance.Client.Common;

namespace LoveDance.Client.Logic.Itembag
{
    /// <summary>
    /// 背包中标为新得到的物品（按栏和格子）
    /// </summary>
    public class ItembagNewItem
    {
        // No window in this source shows the new-item marks, so none is kept.
        public void AddItem(Item_Column column, ushort index)
        {
        }

        public void Save()
        {
        }
    }
}
