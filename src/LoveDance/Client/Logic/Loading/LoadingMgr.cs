namespace LoveDance.Client.Logic.Loading
{
    /// <summary>
    /// Where the resource check of the start stands, and whether the loading mark is up.
    /// </summary>
    public static class LoadingMgr
    {
        // Nothing in this source shows the resource check's progress or a loading mark, so neither is kept.
        public static void CheckResCheckConfig()
        {
        }

        public static void CheckResDownloadConfig()
        {
        }

        public static void CheckResFinish()
        {
        }

        public static void ShowLoading(bool isShow)
        {
        }
    }
}
