/*
 * A goods filter configured through write-only properties for goods types, sort type, filter text
 * and an attribute byte. It checks a goods type against an attribute and exposes a DataChanged
 * flag.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Logic.Mall;
using LoveDance.Client.Logic.Role;

namespace LoveDance.Client.Logic.ClothDecompose
{
    public interface IItemFilter
    {
        GoodsType[] CurGoodsType { set; }

        SortType CurSortType { set; }

        string CurFilter { set; }

        byte Attr { set; }

        bool IsHasAttribute(GoodsType goodsType, byte nattr);

        bool DataChanged { get; }
    }
}
