/*
 * A contract for objects that fill themselves from a string through Parse and expose TipsArgs.
 */
namespace LoveDance.Client.Logic.BusinessCard
{
    public interface ICondition
    {
        object[] TipsArgs { get; }
        void Parse(string str);
    }
}
