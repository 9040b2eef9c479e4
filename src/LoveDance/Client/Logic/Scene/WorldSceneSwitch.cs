using System.Collections;
using LoveDance.Client.Common;

namespace LoveDance.Client.Logic.Scene
{
    /// <summary>
    /// Goes back to the world scene, opening the given window there with what the player is told
    /// on arriving.
    /// </summary>
    public class WorldSceneSwitch : SceneSwitchBase
    {
        private UIFlag m_UIFlag;
        private BackToWorldData m_Data;

        public WorldSceneSwitch(UIFlag uiFlag, BackToWorldData data)
        {
            m_UIFlag = uiFlag;
            m_Data = data;
        }

        public override IEnumerator Switch()
        {
            if (CommonLogicData.UnityLogic == null)
            {
                yield break;
            }
            IEnumerator itor = CommonLogicData.UnityLogic.BackToWorld(m_UIFlag, m_Data);
            while (itor.MoveNext())
            {
                yield return itor.Current;
            }
        }
    }
}
