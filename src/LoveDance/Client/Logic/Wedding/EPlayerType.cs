/*
 * EWeddingPlayerType gives these four parts the same numbers and then adds more.
 */
namespace LoveDance.Client.Logic.Wedding
{
    /// <summary>
    /// 婚礼中的角色
    /// </summary>
    public enum EPlayerType : byte
    {
        EPT_Free = 0,
        EPT_Groom = 1,
        EPT_Bride = 2,
        EPT_Minister = 3,
    }
}
