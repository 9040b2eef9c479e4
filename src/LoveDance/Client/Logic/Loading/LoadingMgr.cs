namespace LoveDance.Client.Logic.Loading
{
    /// <summary>
    /// Where the resource check of the start stands, and whether the loading mark is up.
    /// </summary>
    public static class LoadingMgr
    {
        private enum ResCheckState : byte
        {
            None,
            CheckConfig,
            DownloadConfig,
            Finish,
        }

        private static ResCheckState s_ResCheckState = ResCheckState.None;
        private static bool s_IsShowLoading = false;

        public static void CheckResCheckConfig()
        {
            s_ResCheckState = ResCheckState.CheckConfig;
        }

        public static void CheckResDownloadConfig()
        {
            s_ResCheckState = ResCheckState.DownloadConfig;
        }

        public static void CheckResFinish()
        {
            s_ResCheckState = ResCheckState.Finish;
        }

        public static void ShowLoading(bool isShow)
        {
            s_IsShowLoading = isShow;
        }
    }
}
