namespace LoveDance.Client.Data.Handbook
{
    /// <summary>
    /// 图鉴中的一条：一件可收集的物品
    /// </summary>
    public class CHandbookInfo
    {
    }
}
