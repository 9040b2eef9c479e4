/*
 * Gives a mall category's name and its goods types, both read-only.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Logic.Mall
{
    public interface IMallUICategoryInfo
    {
        GoodsType[] GoodsTypes { get; }

        string CategoryName { get; }
    }
}
