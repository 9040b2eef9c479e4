using LoveDance.Client.Data.HeadBorder;

namespace LoveDance.Client.Data
{
    /// <summary>
    /// The photo boxes (head borders) by id; an icon is a head border when a photo box is drawn
    /// with it. No first-commit table or message carries the photo boxes, so none is known.
    /// </summary>
    public static class HeadBorderMgr
    {
        public static CHeadBorderInfo GetPhotoBoxInfoByID(ushort id)
        {
            return null;
        }

        public static bool IsHeadBorder(string strIcon)
        {
            return false;
        }
    }
}
