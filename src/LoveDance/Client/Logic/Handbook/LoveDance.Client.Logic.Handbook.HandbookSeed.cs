#region 引用
using System.Collections.Generic;
using LoveDance.Client.Data.Handbook;
using LoveDance.Client.Common;
using LoveDance.Client.Network;
using LoveDance.Client.Data.Mall;
using LoveDance.Client.Device;
using LoveDance.Client.Datas;
using LoveDance.Client.Data.Magic;
using LoveDance.Client.Datas.Timeshaft;
using LoveDance.Client.Data;
using LoveDance.Client.Device.Purchase;
using LoveDance.Client.Data.Celebrate;
#endregion

namespace LoveDance.Client.Logic.Handbook
{
    /// <summary>
    /// Provides the list of handbook entries.
    /// </summary>
    public interface IHandbookSeed
    {
        List<CHandbookInfo> GetHandbookInfoList();
    }
}
