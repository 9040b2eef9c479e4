/*
 * Loads the cloth dye and effect dye tables from one binary buffer by opening it as an
 * XQFileStream and passing that same stream to ClothDyeDataMgr and then EffectDyeDataMgr.
 */
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Common.Helper;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Dyeing;

namespace LoveDance.Client.Logic.Ress
{
    public class ClothDyeDataLoader : StaticDataLoader
    {
        public ClothDyeDataLoader()
        {
        }

        public override void LoadDataFromBuffer(byte[] bytes)
        {
            XQFileStream xqFile = new XQFileStream();
            if (xqFile != null)
            {
                xqFile.Open(bytes);
            }

            // 先加载clothDye
            ClothDyeDataMgr clothDyeMgr = StaticData.ClothDyeDataMgr;
            if (clothDyeMgr != null)
            {
                // A failed load, like a missing manager, is only logged; the effect dye load still
                // runs and the stream is still closed at the end.
                bool bLoad = clothDyeMgr.Load(xqFile);
                if (!bLoad)
                {
                    Debug.LogError("ClothDyeDataLoader load data failed!");
                }
            }
            else
            {
                Debug.LogError("ClothDyeDataLoader is null!");
            }

            // 再加载effectDye
            EffectDyeDataMgr effectDyeMgr = StaticData.EffectDyeDataMgr;
            if (effectDyeMgr != null)
            {
                bool bLoad = effectDyeMgr.Load(xqFile);
                if (!bLoad)
                {
                    Debug.LogError("EffectDyeDataLoader load data failed!");
                }
            }
            else
            {
                Debug.LogError("EffectDyeDataLoader is null!");
            }

            // Closed only after both managers have been handed the stream.
            xqFile.Close();
        }
    }
}
