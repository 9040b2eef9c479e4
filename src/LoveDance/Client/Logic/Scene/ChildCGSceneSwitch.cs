namespace LoveDance.Client.Logic.Scene
{
    /// <summary>
    /// 切到孩子的CG场景，播放cgType这段CG
    /// </summary>
    public class ChildCGSceneSwitch : ScenceTypeSwitch
    {
        // Nothing in this source reads which CG the switch was for (ChildCGScene takes it from its behaviour).
        public ChildCGSceneSwitch(CGType cgType)
            : base(ScenceType.ChildCG)
        {
        }
    }
}
