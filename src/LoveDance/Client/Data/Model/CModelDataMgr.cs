using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.Model
{
    /// <summary>
    /// The dance mode table: a ushort count, then per mode its id byte (a SongMode), its name and its
    /// choose-music icon.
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
                info.m_strChooseMusicIcon = file.ReadString();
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

        /// <summary>
        /// The modes of the table that the choose list shows for the type, by id: the super modes
        /// for Super, their plain forms for Base, and modes that have no super form for both.
        /// </summary>
        public List<CModelInfo> GetModeList(SongModeType songModeType)
        {
            List<CModelInfo> list = new List<CModelInfo>();
            foreach (CModelInfo info in m_ModelDic.Values)
            {
                SongMode mode = (SongMode)info.m_nModelID;
                SongMode other = CommonFunc.GetSongMode(mode);
                bool isSuper = other != mode && other < mode;
                bool isBase = other != mode && other > mode;
                if ((songModeType == SongModeType.Super && !isBase) || (songModeType == SongModeType.Base && !isSuper))
                {
                    list.Add(info);
                }
            }
            list.Sort(delegate(CModelInfo a, CModelInfo b) { return a.m_nModelID.CompareTo(b.m_nModelID); });
            return list;
        }
    }
}
