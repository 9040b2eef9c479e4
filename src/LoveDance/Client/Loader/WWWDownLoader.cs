using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;

namespace LoveDance.Client.Loader
{
    /// <summary>
    /// Downloads assets by url over frames and calls their finish callbacks with the DownLoadPack.
    /// Queued downloads run one at a time (Head ones first) and, while IsShowTipsBox is set, only
    /// after the player agrees in the download tips box; immediate ones start at once. Nothing
    /// queued starts while IgnoreDownLoad is set.
    /// </summary>
    public class WWWDownLoader : MonoBehaviour
    {
        /// <summary>
        /// Refusing in the tips box sets this, and nothing in this class clears it.
        /// </summary>
        public static bool IgnoreDownLoad = false;
        public static bool IsShowTipsBox = false;

        /// <summary>
        /// Created by AddPack and kept across scene loads, so Update keeps polling.
        /// </summary>
        private static WWWDownLoader s_Instance = null;
        /// <summary>
        /// Finished packs stay here too, marked m_IsDone, until a new insert of the same name
        /// replaces them or RemoveDownLoad drops them.
        /// </summary>
        private static Dictionary<string, DownLoadPack> s_AllPack = new Dictionary<string, DownLoadPack>();
        private static List<DownLoadPack> s_Queue = new List<DownLoadPack>();
        /// <summary>
        /// This can hold several requests, because immediate downloads start without waiting for
        /// the queue.
        /// </summary>
        private static Dictionary<DownLoadPack, WWW> s_Running = new Dictionary<DownLoadPack, WWW>();
        /// <summary>
        /// Set while the tips box is open, so Update does not open it again every frame.
        /// </summary>
        private static bool s_AskingPlayer = false;

        public static void InsertDownLoadImmediate(string strName, string strUrl, DownLoadAssetType assetType, Callback<object> finishCallback)
        {
            DownLoadPack pack = AddPack(strName, strUrl, assetType, finishCallback);
            if (pack != null)
            {
                s_Queue.Remove(pack);
                // This starts even while another request runs or IgnoreDownLoad is set; Update
                // still delivers its result.
                StartPack(pack);
            }
        }

        public static void InsertDownLoad(string strName, string strUrl, DownLoadAssetType assetType, Callback<object> finishCallback, object exData, DownLoadOrderType orderType)
        {
            DownLoadPack pack = AddPack(strName, strUrl, assetType, finishCallback);
            if (pack != null)
            {
                if (orderType == DownLoadOrderType.Head)
                {
                    // Head packs go to the front: a queue [A, B] with Head C becomes [C, A, B].
                    s_Queue.Insert(0, pack);
                }
                else
                {
                    s_Queue.Add(pack);
                }
            }
        }

        /// <summary>
        /// Takes the callback off the download; a download nobody waits for any more is dropped.
        /// </summary>
        public static void RemoveDownLoad(string strName, Callback<object> finishCallback)
        {
            DownLoadPack pack = null;
            if (s_AllPack.TryGetValue(strName, out pack))
            {
                pack.m_FinishCallbacks.Remove(finishCallback);
                // The pack is dropped only when its last callback goes. A running request is
                // disposed, so Update never reports it.
                if (pack.m_FinishCallbacks.Count == 0)
                {
                    s_AllPack.Remove(strName);
                    s_Queue.Remove(pack);
                    WWW www = null;
                    if (s_Running.TryGetValue(pack, out www))
                    {
                        s_Running.Remove(pack);
                        www.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the new download, or null when one of that name is already waiting or running:
        /// the callback then joins it.
        /// </summary>
        private static DownLoadPack AddPack(string strName, string strUrl, DownLoadAssetType assetType, Callback<object> finishCallback)
        {
            if (s_Instance == null)
            {
                GameObject go = new GameObject("WWWDownLoader");
                DontDestroyOnLoad(go);
                s_Instance = go.AddComponent<WWWDownLoader>();
            }

            DownLoadPack pack = null;
            // A finished pack of the same name does not count here, so asking again after
            // completion makes a fresh download.
            if (s_AllPack.TryGetValue(strName, out pack) && !pack.m_IsDone)
            {
                // The same callback is not added twice, so it is called once.
                if (!pack.m_FinishCallbacks.Contains(finishCallback))
                {
                    pack.m_FinishCallbacks.Add(finishCallback);
                }
                return null;
            }

            pack = new DownLoadPack();
            pack.AssetInfo.m_strName = strName;
            pack.AssetInfo.m_strUrl = strUrl;
            pack.m_FinishCallbacks.Add(finishCallback);
            s_AllPack[strName] = pack;
            return pack;
        }

        private static void StartPack(DownLoadPack pack)
        {
            s_Running[pack] = new WWW(pack.AssetInfo.m_strUrl);
        }

        void Update()
        {
            // Finished packs are gathered first, because removing from s_Running inside the
            // foreach would break the enumeration.
            List<DownLoadPack> finished = new List<DownLoadPack>();
            foreach (KeyValuePair<DownLoadPack, WWW> pair in s_Running)
            {
                if (pair.Value.isDone)
                {
                    finished.Add(pair.Key);
                }
            }

            for (int i = 0; i < finished.Count; ++i)
            {
                DownLoadPack pack = finished[i];
                WWW www = s_Running[pack];
                s_Running.Remove(pack);

                pack.WWWError = www.error;
                // The text is decoded as UTF-8 only on success; on error AssetText is null and
                // WWWError holds the message.
                pack.AssetText = string.IsNullOrEmpty(www.error) ? System.Text.Encoding.UTF8.GetString(www.bytes) : null;
                // The pack is marked done before the callbacks run, so a callback that inserts the
                // same name gets a new pack instead of joining this one.
                pack.m_IsDone = true;
                www.Dispose();

                // The callbacks run from a copy, so a callback may call RemoveDownLoad, which
                // edits m_FinishCallbacks, without disturbing the loop.
                List<Callback<object>> callbacks = new List<Callback<object>>(pack.m_FinishCallbacks);
                for (int j = 0; j < callbacks.Count; ++j)
                {
                    callbacks[j](pack);
                }
            }

            // At most one queued pack starts per frame, and only once no request of any kind is
            // running.
            if (s_Running.Count == 0 && s_Queue.Count > 0 && !IgnoreDownLoad && !s_AskingPlayer)
            {
                if (IsShowTipsBox)
                {
                    s_AskingPlayer = true;
                    // The answer arrives through the callbacks. Agreeing clears IsShowTipsBox, so
                    // later queued packs start without asking again.
                    DownLoadTipsBoxControl.ShowYesNoTipsBox(DownLoadTipsBoxType.DownLoad, OnAgreeDownLoad, OnRefuseDownLoad);
                }
                else
                {
                    DownLoadPack next = s_Queue[0];
                    s_Queue.RemoveAt(0);
                    StartPack(next);
                }
            }
        }

        private static void OnAgreeDownLoad()
        {
            s_AskingPlayer = false;
            IsShowTipsBox = false;
        }

        private static void OnRefuseDownLoad()
        {
            s_AskingPlayer = false;
            IgnoreDownLoad = true;
        }
    }
}
