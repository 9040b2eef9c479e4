/*
 * Three byte code sets, each fixed by hand from 0. For TempItemState the default value 0 is
 * Waitting, not a None member.
 */
namespace LoveDance.Client.Logic.CatWalk
{
    public enum TempoItemType : byte
    {
        None = 0,

        left = 1,

        right = 2,
    }

    public enum TempItemState : byte
    {
        Waitting = 0,

        Running = 1,
        
        Finish = 2,
    }

    public enum TempoClickState : byte
    {
        None = 0,

        Click = 1,

        Miss = 2,
    }
}
