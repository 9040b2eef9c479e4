using System.Collections;

namespace LoveDance.Client.Logic
{
    /// <summary>
    /// 各场景脚本的基类：主角进入场景时如何出现; its NetObserver receives the scene's messages
    /// </summary>
    public abstract class IScenceType : NetMonoBehaviour
    {
        /// <summary>
        /// 主角进入场景，bNewStyle为true时主角换上这个场景的表现方式
        /// </summary>
        public abstract IEnumerator IEPlayerEnterScene(bool bNewStyle);
    }
}
