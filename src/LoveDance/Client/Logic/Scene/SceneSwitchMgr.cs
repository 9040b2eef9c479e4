/*
 * Runs one scene switch at a time on the main coroutine. A static flag turns away new switches
 * until the running one reaches its end.
 */
using System.Collections;
using LoveDance.Client.Common;

namespace LoveDance.Client.Logic.Scene
{
    /// <summary>
    /// 场景切换：同一时间只做一次切换
    /// </summary>
    public static class SceneSwitchMgr
    {
        private static bool s_IsSwitching = false;

        /// <summary>
        /// 没有切换在进行时开始这次切换，否则不做
        /// </summary>
        public static bool TrySwitch(SceneSwitchBase sceneSwitch)
        {
            if (s_IsSwitching || sceneSwitch == null)
            {
                return false;
            }
            MainCoroutine.mainCoroutine.StartCoroutine(SwitchToScence(sceneSwitch));
            return true;
        }

        /// <summary>
        /// 运行这次切换，结束后才能开始下一次
        /// </summary>
        public static IEnumerator SwitchToScence(SceneSwitchBase sceneSwitch)
        {
            // A caller that runs this directly instead of through TrySwitch skips the busy check
            // but still sets the flag.
            s_IsSwitching = true;
            IEnumerator itor = sceneSwitch.Switch();
            while (itor.MoveNext())
            {
                yield return itor.Current;
            }
            s_IsSwitching = false;
        }
    }
}
