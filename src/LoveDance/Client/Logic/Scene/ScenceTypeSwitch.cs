/*
 * Switches to a scene type by adding that type's component through the shared Unity logic, then
 * runs the main player's scene entry as part of the same coroutine.
 */
using System.Collections;

namespace LoveDance.Client.Logic.Scene
{
    /// <summary>
    /// 切到一种场景：给场景加上这种场景的脚本，主角以这个场景的表现方式进入
    /// </summary>
    public class ScenceTypeSwitch : SceneSwitchBase
    {
        private ScenceType m_ScenceType;

        public ScenceTypeSwitch(ScenceType scenceType)
        {
            m_ScenceType = scenceType;
        }

        public override IEnumerator Switch()
        {
            // Without the Unity logic object the switch finishes at once and does nothing.
            if (CommonLogicData.UnityLogic == null)
            {
                yield break;
            }
            // When no component comes back, the switch ends without an entry step.
            IScenceType scene = CommonLogicData.UnityLogic.AddCompent(m_ScenceType);
            if (scene != null)
            {
                IEnumerator itor = scene.IEPlayerEnterScene(true);
                while (itor.MoveNext())
                {
                    yield return itor.Current;
                }
            }
        }
    }
}
