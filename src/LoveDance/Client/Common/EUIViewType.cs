/*
 * Amusement park view kinds, with None as the zero value.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 游乐园界面
    /// </summary>
    public enum EUIViewType
    {
        None = 0,
        AmusementInteract = 1,
    }
}
