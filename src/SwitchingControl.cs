/*
 * Covers a scene switch with LoadingMgr's loading mark and removes it afterwards; ShowSwitching
 * does not read its two arguments.
 */
using System.Collections;
using LoveDance.Client.Logic.Loading;

/// <summary>
/// 切换场景时的过场画面：切换开始时盖住画面，切换完成后撤掉
/// </summary>
public static class SwitchingControl
{
    /// <summary>
    /// 盖上过场画面，等一帧让它先显示出来，再做后面的加载。
    /// 这里的过场画面是LoadingMgr的加载标记，不画进度条。
    /// </summary>
    public static IEnumerator ShowSwitching(bool isShowProgress, int nPercentCount)
    {
        LoadingMgr.ShowLoading(true);
        yield return null;
    }

    public static void HideSwitching()
    {
        LoadingMgr.ShowLoading(false);
    }
}
