/*
 * Reads one scene record from a static-data stream: its number, icon, Unity name, display name and
 * required VIP rank. ID reuses the scene number.
 */
using System;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Item;

namespace LoveDance.Client.Data.Amusement
{
    // 场景数据
    public class AmusementSceneData : IStaticDataBase, IXQFileLoadable
    { 
        // 场景ID
        public int m_SceneID = 0;

        // 场景Icon
        public string m_IconName = string.Empty;

        public string m_UnityName = string.Empty;

        // 场景名称
        public string m_SceneName = string.Empty;

        // VIP等级限制
        public int m_vipRank = 0;

        // ID(索引值)
        public uint ID
        {
            get { return (uint)m_SceneID; }
        }

        // 加载
        public bool Load(XQFileStream file)
        {
            file.ReadInt(ref m_SceneID);

            // Each string is preceded by a 16-bit length, so this one variable is refilled before
            // every string read.
            UInt16 length = 0;

            file.ReadUShort(ref length);
            file.ReadString(ref m_IconName, length);

            file.ReadUShort(ref length);
            file.ReadString(ref m_UnityName, length);

            file.ReadUShort(ref length);
            file.ReadString(ref m_SceneName, length);

            file.ReadInt(ref m_vipRank);

            return true;
        }
    }
}
