/*
 * Supplies handbook entries as a list of CHandbookInfo through a single method.
 */
#region 引用
using System.Collections.Generic;
using LoveDance.Client.Data.Handbook;
using LoveDance.Client.Common;
using LoveDance.Client.Network;
using LoveDance.Client.Data;
#endregion

namespace LoveDance.Client.Logic.Handbook
{
    public interface IHandbookSeed
    {
        List<CHandbookInfo> GetHandbookInfoList();
    }
}
