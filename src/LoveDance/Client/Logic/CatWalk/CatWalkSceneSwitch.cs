/*
 * A scene switch fixed to the CatWalkPK scene as its target through the base constructor.
 */
using LoveDance.Client.Logic.Scene;

namespace LoveDance.Client.Logic.CatWalk
{
    /// <summary>
    /// 从走秀房间切到走秀比赛场景
    /// </summary>
    public class CatWalkSceneSwitch : ScenceTypeSwitch
    {
        public CatWalkSceneSwitch()
            : base(ScenceType.CatWalkPK)
        {
        }
    }
}
