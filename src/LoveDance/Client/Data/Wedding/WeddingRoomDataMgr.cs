using LoveDance.Client.Common;
using LoveDance.Client.Data.Amusement;

namespace LoveDance.Client.Data.Wedding
{
    /// <summary>
    /// The wedding room table: its fashion limit, written as open byte, interval int and the
    /// levels string.
    /// </summary>
    public class WeddingRoomDataMgr
    {
        private AmusementLimitInfo m_WeddingLimitInfo = null;

        /// <summary>
        /// Null until a file with the limit has loaded.
        /// </summary>
        public AmusementLimitInfo WeddingLimitInfo
        {
            get { return m_WeddingLimitInfo; }
        }

        public bool Load(XQFileStream file)
        {
            if (file == null || !file.IsOpen())
            {
                return false;
            }

            bool isOpen = file.ReadByte() != 0;
            int interval = file.ReadInt();
            string levels = file.ReadString();
            if (file.IsOpen())
            {
                m_WeddingLimitInfo = new AmusementLimitInfo(isOpen, interval, levels);
            }
            return true;
        }
    }
}
