/*
 * Loads the couple cloth table into StaticData.CouplrClothDataMgr by opening the given bytes as an
 * XQFileStream and passing it to the manager's Load.
 */
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Common.Helper;
using LoveDance.Client.Data;
using LoveDance.Client.Data.CoupleCloth;

namespace LoveDance.Client.Logic.Ress
{
    public class CoupleClothDataLoader : StaticDataLoader
    {
        public CoupleClothDataLoader()
        {
        }

        public override void LoadDataFromBuffer(byte[] bytes)
        {
            // The manager is checked before the stream is created, so a missing manager logs an
            // error and the bytes are never opened.
            CoupleClothMgr couplrClothDataMgr = StaticData.CouplrClothDataMgr;
            if (couplrClothDataMgr != null)
            {
                XQFileStream xqFile = new XQFileStream();
                if (xqFile != null)
                {
                    xqFile.Open(bytes);
                }

                bool bLoad = couplrClothDataMgr.Load(xqFile);
                if (!bLoad)
                {
                    Debug.LogError("CoupleClothDataLoader load data failed!");
                }
            }
            else
            {
                Debug.LogError("CoupleClothDataLoader is null!");
            }
        }
    }
}
