using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.Model
{
    /// <summary>
    /// The dance mode table: a ushort count, then per mode its id byte (a SongMode) and its name.
    /// </summary>
    public class CModelDataMgr : StaticDataMgrBase, IXQFileLoadable
    {
        private Dictionary<byte, CModelInfo> m_ModelDic = new Dictionary<byte, CModelInfo>();

        public bool Load(XQFileStream file)
        {
            if (null == file || false == file.IsOpen())
            {
                return false;
            }

            m_ModelDic.Clear();
            ushort count = file.ReadUShort();
            for (int i = 0; i < count && file.IsOpen(); i++)
            {
                CModelInfo info = new CModelInfo();
                info.m_nModelID = file.ReadByte();
                info.m_strModelName = file.ReadString();
                m_ModelDic[info.m_nModelID] = info;
            }
            return true;
        }

        /// <summary>
        /// Null for a mode not in the table.
        /// </summary>
        public CModelInfo GetModelByID(byte modelId)
        {
            return StaticDataMgrHelper.GetValue(m_ModelDic, modelId);
        }
    }
}
