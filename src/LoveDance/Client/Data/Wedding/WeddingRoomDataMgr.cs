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

            m_WeddingLimitInfo = AmusementDataMgr.LoadLimitInfo(file);
            return true;
        }
    }
}
