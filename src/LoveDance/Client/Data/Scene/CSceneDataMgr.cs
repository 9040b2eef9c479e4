using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.Scene
{
    /// <summary>
    /// The stage scene table: a ushort count, then per scene its id byte, name, choose-music icon
    /// and whether the fresher package carries it.
    /// </summary>
    public class CSceneDataMgr : StaticDataMgrBase, IXQFileLoadable
    {
        private Dictionary<byte, CSceneInfo> m_SceneDic = new Dictionary<byte, CSceneInfo>();

        public bool Load(XQFileStream file)
        {
            if (null == file || false == file.IsOpen())
            {
                return false;
            }

            m_SceneDic.Clear();
            ushort count = file.ReadUShort();
            for (int i = 0; i < count && file.IsOpen(); i++)
            {
                CSceneInfo info = new CSceneInfo();
                info.m_nSceneID = file.ReadByte();
                info.m_strSceneName = file.ReadString();
                info.m_strChooseMusicIcon = file.ReadString();
                info.m_bIsFresher = file.ReadBool();
                m_SceneDic[info.m_nSceneID] = info;
            }
            return true;
        }

        /// <summary>
        /// The table's scenes in its order.
        /// </summary>
        public List<CSceneInfo> SceneList
        {
            get { return new List<CSceneInfo>(m_SceneDic.Values); }
        }

        /// <summary>
        /// Null for a scene not in the table.
        /// </summary>
        public CSceneInfo GetSceneByID(byte sceneId)
        {
            return StaticDataMgrHelper.GetValue(m_SceneDic, sceneId);
        }
    }
}
