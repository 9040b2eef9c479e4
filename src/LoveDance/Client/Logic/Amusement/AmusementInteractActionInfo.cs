/*
 * Plain pair of an interaction action id and how often it was used.
 */
namespace LoveDance.Client.Logic.Amusement
{
    /// <summary>
    /// 玩家用过的一个互动动作和次数
    /// </summary>
    public class AmusementInteractActionInfo
    {
        public byte m_nActionId;
        public uint m_nUseCount;
    }
}
