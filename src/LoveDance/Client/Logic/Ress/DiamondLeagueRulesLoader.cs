/*
 * Decodes a text buffer with the charset from CommonFunc.GetCharsetEncoding and stores the whole
 * string as the diamond league rules content.
 */
using System.IO;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Common.Helper;
using LoveDance.Client.Data;

namespace LoveDance.Client.Logic.Ress
{
    public class DiamondLeagueRulesLoader : TxtDataLoader
    {
        public DiamondLeagueRulesLoader()
        {
        }

        public override void LoadDataFromBuffer(byte[] bytes)
        {
            // A null or empty buffer only logs an error, leaving any earlier RulesContent in
            // place.
            if (bytes != null && bytes.Length > 0)
            {
                using (MemoryStream tr = new MemoryStream(bytes))
                {
                    string str = CommonFunc.GetCharsetEncoding().GetString(bytes);
                    StaticData.DiamondLeagueDataMgr.RulesContent = str;

                    tr.Close();
                }
            }
            else
            {
                Debug.LogError("RechargeRebateLoader LoadTip, Load Txt error");
            }
        }
    }
}
