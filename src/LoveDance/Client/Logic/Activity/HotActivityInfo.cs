using LoveDance.Client.Network;

namespace LoveDance.Client.Logic.Activity
{
    /// <summary>
    /// One activity of the activity hall's picture list: its type (ActivityType) and its picture.
    /// </summary>
    public class HotActivityInfo
    {
        public byte m_ActivityType;
        public string m_PictureName = string.Empty;

        /// <summary>
        /// Reads the activity type, then the picture's name.
        /// </summary>
        public void doDecode(NetReadBuffer DataIn)
        {
            m_ActivityType = DataIn.GetByte();
            m_PictureName = DataIn.GetPerfixString();
        }
    }
}
