/*
 * Loads the big emoji table into two static lists, atlases and then emojis, each read in file
 * order through _Load, and looks up atlas names. Load clears both lists first, so reloading never
 * mixes in old rows. A null or closed stream leaves both lists empty and returns false. Load
 * creates an instance only to call _Load.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.BigEmoji
{
    /// <summary>
    /// 大表情表（xq_bigemoji.dat）：ushort行数后每行一个图集（CBigEmojiAtlasInfo），再ushort行数后每行
    /// 一个表情（CBigEmojiInfo），按表中顺序
    /// </summary>
    public class BigEmojiDataMgr : StaticDataMgrBase
    {
        private static List<CBigEmojiAtlasInfo> s_Atlases = new List<CBigEmojiAtlasInfo>();
        private static List<CBigEmojiInfo> s_Emojis = new List<CBigEmojiInfo>();

        /// <summary>
        /// Returns the live list, not a copy, so callers see it change on the next Load.
        /// </summary>
        public static List<CBigEmojiInfo> EmojiInfoList
        {
            get { return s_Emojis; }
        }

        public static bool Load(XQFileStream file)
        {
            s_Atlases.Clear();
            s_Emojis.Clear();
            if (file == null || !file.IsOpen())
            {
                return false;
            }

            BigEmojiDataMgr mgr = new BigEmojiDataMgr();
            mgr._Load(file, s_Atlases);
            mgr._Load(file, s_Emojis);
            return true;
        }

        /// <summary>
        /// 图集名，没有这个图集时为null
        /// </summary>
        public static string GetEmojiAtlasName(ushort atlasID)
        {
            // A linear scan; if two rows share an atlas id, the first in file order wins.
            for (int i = 0; i < s_Atlases.Count; i++)
            {
                if (s_Atlases[i].AtlasID == atlasID)
                {
                    return s_Atlases[i].AtlasName;
                }
            }
            return null;
        }
    }
}
