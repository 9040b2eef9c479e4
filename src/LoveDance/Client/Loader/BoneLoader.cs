/*
 * Hands out the child skeleton prefab straight from Resources, with no counting, so there is
 * nothing to release.
 */
using UnityEngine;

namespace LoveDance.Client.Loader
{
    /// <summary>
    /// 角色骨骼的加载器，骨骼在Resources/Bone下。取到的是骨骼的源，使用时再实例化。
    /// </summary>
    public static class BoneLoader
    {
        public static GameObject GetChildBone()
        {
            return Resources.Load("Bone/ChildBone") as GameObject;
        }
    }
}
