/*
 * Passes the raw bytes of the music chart rules file to CMusicListMgr for parsing. When the buffer
 * is null or empty, it logs an error instead.
 */
using UnityEngine;
using LoveDance.Client.Common.Helper;
using LoveDance.Client.Data.MusicList;

namespace LoveDance.Client.Logic.Ress
{
    /// <summary>
    /// Reads the music chart's rules file (key=text&lt;end&gt; entries) into CMusicListMgr.
    /// </summary>
    public class MusicListRulesLoader : TxtDataLoader
    {
        public MusicListRulesLoader()
        {
        }

        public override void LoadDataFromBuffer(byte[] bytes)
        {
            if (bytes != null && bytes.Length > 0)
            {
                CMusicListMgr.ParseStream(bytes);
            }
            else
            {
                Debug.LogError("MusicListRulesLoader LoadDataFromBuffer, Load Txt error");
            }
        }
    }
}
