/*
 * Int codes for a character's sex, with several alias names for the same two values.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 角色性别
    /// </summary>
    public enum Sex_Type
    {
        None = 0,  // 未指定，也表示不限性别
        Male = 1,
        Female = 2,
        Total = 3,  // 性别个数的上限，循环用
        /// <summary>
        /// Each alias below equals Male or Female, so any spelling compares equal to the others.
        /// </summary>
        MALE = Male,
        FEMALE = Female,
        SexType_Male = Male,
        SexType_Female = Female,
        ST_MALE = Male,
    }
}
