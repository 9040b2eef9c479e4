/*
 * Kinds of child props: None (0) for no kind, then food (1), play (2) and study (3).
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 儿童道具类型
    /// </summary>
    public enum ItemChildProps_Type
    {
        None = 0,
        Food = 1,
        Play = 2,
        Study = 3,
    }
}
