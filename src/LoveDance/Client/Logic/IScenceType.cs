using System.Collections;
using UnityEngine;

namespace LoveDance.Client.Logic
{
    /// <summary>
    /// 各场景脚本的基类：主角进入场景时如何出现
    /// </summary>
    public abstract class IScenceType : MonoBehaviour
    {
        /// <summary>
        /// 主角进入场景，bNewStyle为true时主角换上这个场景的表现方式
        /// </summary>
        public abstract IEnumerator IEPlayerEnterScene(bool bNewStyle);

        protected virtual void OnDestroy()
        {
        }
    }
}
