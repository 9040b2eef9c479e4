using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.CoupleCloth
{
    /// <summary>
    /// The couple outfits, kept by id: a ushort count of CoupleClothInfo rows.
    /// </summary>
    public class CoupleClothMgr : StaticDataMgrBase
    {
        private Dictionary<uint, CoupleClothInfo> m_CoupleClothInfoDic = new Dictionary<uint, CoupleClothInfo>();

        /// <summary>
        /// The live dictionary, not a copy.
        /// </summary>
        public Dictionary<uint, CoupleClothInfo> CoupleClothInfoDic
        {
            get { return m_CoupleClothInfoDic; }
        }

        public bool Load(XQFileStream file)
        {
            if (file == null || !file.IsOpen())
            {
                return false;
            }

            m_CoupleClothInfoDic.Clear();
            _Load(file, m_CoupleClothInfoDic);
            return true;
        }
    }
}
