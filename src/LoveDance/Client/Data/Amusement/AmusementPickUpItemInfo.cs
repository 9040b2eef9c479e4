/*
 * Reads one pick-up item spawn point from a static-data stream: scene, point, position and model
 * number. ID returns the scene number, so points in the same scene share one ID.
 */
using System;
using UnityEngine;
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.Amusement
{
    public class AmusementPickUpItemInfo:IStaticDataBase,IXQFileLoadable
    {
        // 场景编号
        public int m_SceneID=0;

        // 点位编号
        public int m_PointID=0;

        // 道具Position
        private Vector3 m_Pos= Vector3.zero;
        public Vector3 Pos
        {
            get { return m_Pos; }
        }

        // 道具Model编号(0表示随机)
        public byte m_ModelID = 0;

        // ID(索引值)
        public uint ID
        {
            get { return (uint)m_SceneID; }
        }

        // 加载
        public bool Load(XQFileStream xFs)
        {
            m_SceneID = xFs.ReadInt();
            m_PointID = xFs.ReadInt();
            string posStr = xFs.ReadString();
            if (!string.IsNullOrEmpty(posStr))
            {
                // The position is stored as x|y|z. With fewer than three parts it stays at
                // Vector3.zero, and any part that fails to parse becomes 0.
                string[] posArr = posStr.Split(new char[] { '|' });
                if (posArr.Length > 2)
                {
                    // m_Pos is a field, not a property, so its components can be passed as out
                    // arguments directly.
                    float.TryParse(posArr[0], out m_Pos.x);
                    float.TryParse(posArr[1], out m_Pos.y);
                    float.TryParse(posArr[2], out m_Pos.z);
                }
            }			
            m_ModelID = xFs.ReadByte();

            return true;
        }
    }
}
