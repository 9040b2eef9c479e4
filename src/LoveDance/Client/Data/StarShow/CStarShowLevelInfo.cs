using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.StarShow
{
    /// <summary>
    /// A show level: the level byte, then its announcements as an array.
    /// </summary>
    public class CStarShowLevelInfo : IStaticDataBase
    {
        private Dictionary<StarShowAnnType, CStarShowLevelAnnInfo> m_AnnInfoDic = new Dictionary<StarShowAnnType, CStarShowLevelAnnInfo>();

        public byte Level { get; private set; }

        public uint ID
        {
            get { return Level; }
        }

        /// <summary>
        /// Null when the level has no announcement of the type.
        /// </summary>
        public CStarShowLevelAnnInfo GetAnnInfo(StarShowAnnType type)
        {
            return StaticDataMgrHelper.GetValue(m_AnnInfoDic, type);
        }

        public bool Load(XQFileStream file)
        {
            if (file == null || !file.IsOpen())
            {
                return false;
            }

            Level = file.ReadByte();
            CStarShowLevelAnnInfo[] annInfos = file.ReadArray<CStarShowLevelAnnInfo>();
            for (int i = 0; i < annInfos.Length; i++)
            {
                m_AnnInfoDic[annInfos[i].Type] = annInfos[i];
            }
            return true;
        }
    }
}
