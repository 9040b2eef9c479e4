/*
 * Holds one row of shining jewelry action data: the item id it is bound to, an action name and an
 * action effect. The row is read once from a data stream and then exposed read-only.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.ShiningJewelry
{
    /// <summary>
    /// 每个闪亮首饰武器装备的动作表现信息
    /// </summary> 
    public class CShiningActionInfo : IStaticDataBase, IXQFileLoadable
    {
        private uint m_nBindItemId = 0;

        private string m_strActionName = string.Empty;

        private string m_strActionEffect = string.Empty;

        public CShiningActionInfo()
        {
        }

        public uint ID
        {
            get
            {
                return m_nBindItemId;
            }
        }

        public string ActionName
        {
            get
            {
                return m_strActionName;
            }
        }

        public string ActionEffect
        {
            get
            {
                return m_strActionEffect;
            }
        }

        /// <summary>
        /// Reads the three fields in stream order: a uint id, then two strings. When the stream is
        /// null or not open it returns false without reading, so the row keeps its defaults of 0
        /// and empty strings.
        /// </summary>
        public bool Load(XQFileStream file)
        {
            if (file != null && file.IsOpen())
            {
                m_nBindItemId = file.ReadUInt();

                m_strActionName = file.ReadString();

                m_strActionEffect = file.ReadString();

                return true;
            }
            return false;
        }
    }
}
