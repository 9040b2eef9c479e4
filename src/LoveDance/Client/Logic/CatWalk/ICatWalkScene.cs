/*
 * One-method contract that cat walk scenes implement for their release.
 */
namespace LoveDance.Client.Logic.CatWalk
{
    /// <summary>
    /// 走秀场景，离开房间时释放场景
    /// </summary>
    public interface ICatWalkScene
    {
        void OnReleaseScene();
    }
}
