using System.Collections.Generic;
using LoveDance.Client.Data.HeadBorder;

namespace LoveDance.Client.Data
{
    /// <summary>
    /// The photo boxes (head borders) by id; an icon is a head border when a photo box is drawn
    /// with it. No photo box table ships, so none is known.
    /// </summary>
    public static class HeadBorderMgr
    {
        private static Dictionary<ushort, CHeadBorderInfo> s_PhotoBoxes = new Dictionary<ushort, CHeadBorderInfo>();

        public static CHeadBorderInfo GetPhotoBoxInfoByID(ushort id)
        {
            CHeadBorderInfo info = null;
            s_PhotoBoxes.TryGetValue(id, out info);
            return info;
        }

        public static bool IsHeadBorder(string strIcon)
        {
            foreach (CHeadBorderInfo info in s_PhotoBoxes.Values)
            {
                if (info.m_strIcon == strIcon)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
