/*
 * Base for one scene switch, whose steps run as a single coroutine.
 */
using System.Collections;

namespace LoveDance.Client.Logic.Scene
{
    /// <summary>
    /// 一次场景切换：SceneSwitchMgr按顺序运行它
    /// </summary>
    public abstract class SceneSwitchBase
    {
        public abstract IEnumerator Switch();
    }
}
