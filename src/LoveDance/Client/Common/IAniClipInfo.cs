namespace LoveDance.Client.Common
{
    /// <summary>
    /// 界面上配置的一个动画片段：名字、循环方式、层和权重
    /// </summary>
    public interface IAniClipInfo
    {
    }
}
