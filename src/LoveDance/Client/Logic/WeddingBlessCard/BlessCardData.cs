using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Logic.WeddingBlessCard
{
    /// <summary>
    /// The wedding bless card and its guide; the card styles come from the style table
    /// (StaticData's xq_blesscard.dat: a ushort row count, then the rows, BlessCardStyleInfo).
    /// </summary>
    public class BlessCardData
    {
        /// <summary>
        /// The bless card guide's step, from 0; the guide goes on when the player gets a couple.
        /// </summary>
        public static int s_GuideStep = 0;

        public static void GoToNextGuide()
        {
            s_GuideStep++;
        }

        private static List<BlessCardStyleInfo> s_StyleList = new List<BlessCardStyleInfo>();

        public static bool Load(XQFileStream file)
        {
            s_StyleList.Clear();
            if (file == null || !file.IsOpen())
            {
                return false;
            }
            ushort count = file.ReadUShort();
            for (ushort i = 0; i < count; i++)
            {
                BlessCardStyleInfo info = new BlessCardStyleInfo();
                if (!info.Load(file) || !file.IsOpen())
                {
                    return false;
                }
                s_StyleList.Add(info);
            }
            return true;
        }

        /// <summary>
        /// 这个ID的样式，没有时为空
        /// </summary>
        public static BlessCardStyleInfo GetStyleInfoByID(uint styleId)
        {
            for (int i = 0; i < s_StyleList.Count; i++)
            {
                if (s_StyleList[i].m_StyleId == styleId)
                {
                    return s_StyleList[i];
                }
            }
            return null;
        }
    }
}
