/*
 * Two byte code sets for titles, each with None at 0 as its default.
 */
namespace LoveDance.Client.Data.Title
{
    //平台称号的解锁类型
    public enum ChildTitleLockType : byte
    {
        None = 0,
        ChildLevel = 1,//等级牌匾
    };

    public enum TitleResFrom : byte
    {
        None = 0,
        FromAtlas=1,
        FormParticle=2,
    }
}
