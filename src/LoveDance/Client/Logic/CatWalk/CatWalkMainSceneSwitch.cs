/*
 * A scene switch whose only setting is its target, the room scene, passed to the base.
 */
using LoveDance.Client.Logic.Scene;

namespace LoveDance.Client.Logic.CatWalk
{
    /// <summary>
    /// 走秀结束后切回房间场景
    /// </summary>
    public class CatWalkMainSceneSwitch : ScenceTypeSwitch
    {
        public CatWalkMainSceneSwitch()
            : base(ScenceType.Room_Scene)
        {
        }
    }
}
