using System.Collections;
using LoveDance.Client.Common;

namespace LoveDance.Client.Logic.Scene
{
    /// <summary>
    /// Goes to the child cutscene scene, playing the given cutscene (ChildCGBehaviour takes it when
    /// the scene wakes).
    /// </summary>
    public class ChildCGSceneSwitch : ScenceTypeSwitch
    {
        private CGType m_CGType;

        public ChildCGSceneSwitch(CGType cgType)
            : base(ScenceType.ChildCG)
        {
            m_CGType = cgType;
        }

        public override IEnumerator Switch()
        {
            ChildCGBehaviour.s_NextCGType = m_CGType;
            IEnumerator itor = base.Switch();
            while (itor.MoveNext())
            {
                yield return itor.Current;
            }
        }
    }
}
