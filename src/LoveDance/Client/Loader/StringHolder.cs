/*
 * A component holding a string array that is empty, not null, by default.
 */
using UnityEngine;

namespace LoveDance.Client.Loader
{
    /// <summary>
    /// 部件资源里带的一组字符串（部件蒙皮用到的骨骼名）
    /// </summary>
    public class StringHolder : MonoBehaviour
    {
        public string[] content = new string[0];
    }
}
