namespace LoveDance.Client.Logic.Scene
{
    /// <summary>
    /// 切到孩子的CG场景，播放cgType这段CG
    /// </summary>
    public class ChildCGSceneSwitch : ScenceTypeSwitch
    {
        /// <summary>
        /// 正在播放的CG
        /// </summary>
        public static CGType s_CurCGType = CGType.None;

        public ChildCGSceneSwitch(CGType cgType)
            : base(ScenceType.ChildCG)
        {
            s_CurCGType = cgType;
        }
    }
}
