using UnityEngine;

namespace LoveDance.Client.Common
{
    /// <summary>
    /// 界面上配置的一个动画片段：名字、循环方式、层和权重
    /// </summary>
    public interface IAniClipInfo
    {
        string ClipName { get; }

        WrapMode AniWrapMode { get; }

        int Layer { get; }

        float Weight { get; }
    }
}
