/*
 * Loads the diamond league table into StaticData.DiamondLeagueDataMgr from a binary buffer opened
 * as an XQFileStream; the rules text for the same manager comes from DiamondLeagueRulesLoader.
 */
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Common.Helper;
using LoveDance.Client.Data;
using LoveDance.Client.Data.DiamondLeague;

namespace LoveDance.Client.Logic.Ress
{
    public class DiamondLeagueDataLoader : StaticDataLoader
    {
        public DiamondLeagueDataLoader()
        {
        }

        public override void LoadDataFromBuffer(byte[] bytes)
        {
            DiamondLeagueDataMgr data = StaticData.DiamondLeagueDataMgr;
            if (data != null)
            {
                XQFileStream xqFile = new XQFileStream();
                if (xqFile != null)
                {
                    xqFile.Open(bytes);
                }

                // A failed load is only logged and nothing is thrown, so the caller of this void
                // method cannot tell it failed.
                bool bLoad = data.Load(xqFile);
                if (!bLoad)
                {
                    Debug.LogError("DiamondLeagueDataMgr load data failed!");
                }
            }
            else
            {
                Debug.LogError("DiamondLeagueDataMgr is null!");
            }
        }
    }
}
