/*
 * Exposes a list of uint mall item ids through a single getter.
 */
using System.Collections.Generic;

namespace LoveDance.Client.Logic.BusinessCard
{
    public interface IMallItemList
    {
        IList<uint> MallItemIdList { get; }
    }
}
