using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.Model
{
    /// <summary>
    /// The dance mode table's lookup as the callers write it without StaticData: it asks the
    /// loaded table, StaticData.ModelDataMgr.
    /// </summary>
    public static class ModelDataMgr
    {
        public static CModelInfo GetModelByID(byte modelId)
        {
            return StaticData.ModelDataMgr.GetModelByID(modelId);
        }

        public static List<CModelInfo> GetModeList(SongModeType songModeType)
        {
            return StaticData.ModelDataMgr.GetModeList(songModeType);
        }
    }
}
