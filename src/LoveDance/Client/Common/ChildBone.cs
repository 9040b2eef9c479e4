/*
 * Resolves attachment bones by name. A serialized BoneMount with that name and a set bone wins.
 * Otherwise the name is searched under m_RootBone, or under this object's transform when no root
 * is set. Offsets come only from a mount and are zero without one.
 */
using System;
using UnityEngine;

namespace LoveDance.Client.Common
{
    /// <summary>
    /// 孩子骨骼上挂饰物的位置：按名字找到骨骼，以及挂上去的偏移
    /// </summary>
    public class ChildBone : MonoBehaviour
    {
        [Serializable]
        public class BoneMount
        {
            public string m_Name = string.Empty;
            public Transform m_Bone = null;
            public Vector3 m_OffsetPos = Vector3.zero;
            public Vector3 m_OffsetRot = Vector3.zero;
        }

        /// <summary>
        /// 骨骼的根
        /// </summary>
        public Transform m_RootBone = null;

        [SerializeField]
        private BoneMount[] m_Mounts = new BoneMount[0];

        /// <summary>
        /// Linear search where the first match wins, so with duplicate names the later mounts are
        /// never found; null entries are skipped.
        /// </summary>
        private BoneMount GetMount(string name)
        {
            for (int i = 0; i < m_Mounts.Length; i++)
            {
                if (m_Mounts[i] != null && m_Mounts[i].m_Name == name)
                {
                    return m_Mounts[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 挂饰物的骨骼；没有配置时在根骨骼下按名字找
        /// </summary>
        public Transform GetBone(string name)
        {
            BoneMount mount = GetMount(name);
            if (mount != null && mount.m_Bone != null)
            {
                return mount.m_Bone;
            }
            Transform root = m_RootBone != null ? m_RootBone : transform;
            // Transform.Find looks only at direct children unless the name is a slash-separated
            // path, and gives null when nothing matches.
            return root.Find(name);
        }

        public Vector3 GetOffsetPos(string name)
        {
            BoneMount mount = GetMount(name);
            return mount != null ? mount.m_OffsetPos : Vector3.zero;
        }

        public Vector3 GetOffsetRot(string name)
        {
            BoneMount mount = GetMount(name);
            return mount != null ? mount.m_OffsetRot : Vector3.zero;
        }
    }
}
