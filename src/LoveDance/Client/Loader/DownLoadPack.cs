using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Loader
{
    /// <summary>
    /// What a download is about: the asset's name and where it comes from.
    /// </summary>
    public class DownLoadAssetInfo
    {
        public string m_strName;
        public string m_strUrl;
    }

    /// <summary>
    /// One download of WWWDownLoader and its result, handed to each finish callback: WWWError is
    /// null or empty when it succeeded, and AssetText then holds what was downloaded.
    /// </summary>
    public class DownLoadPack
    {
        private DownLoadAssetInfo m_AssetInfo = new DownLoadAssetInfo();
        internal List<Callback<object>> m_FinishCallbacks = new List<Callback<object>>();
        internal bool m_IsDone = false;

        public DownLoadAssetInfo AssetInfo
        {
            get { return m_AssetInfo; }
        }

        public string WWWError { get; internal set; }

        public string AssetText { get; internal set; }
    }
}
