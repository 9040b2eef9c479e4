using System;
using System.Collections;
using LoveDance.Client.Common;
using LoveDance.Client.Common.Helper;
using LoveDance.Client.Data.StarLevel;
using LoveDance.Client.Data.Title;
using LoveDance.Client.Data.Transform;
using LoveDance.Client.Data.Vehicle;
using LoveDance.Client.Data.Wedding;
using UnityEngine;

namespace LoveDance.Client.Data
{
    /// <summary>
    /// The static data managers, one of each, and the loading of their tables. LoadStaticData reads
    /// every table file from the data folder (DataDir: Assets/StaticData, copied into the run
    /// folder); a file that is missing or cut short is logged through its manager's or loader's
    /// error path and leaves that manager as its Load left it.
    /// </summary>
    public static class StaticData
    {
        private static StarLevelMgr s_StarLevelMgr = new StarLevelMgr();
        private static CTitleManager s_TitleDataMgr = new CTitleManager();
        private static CTransfomrInfoMgr s_TransfomrInfoMgr = new CTransfomrInfoMgr();
        private static VehicleInfoMgr s_VehicleMgr = new VehicleInfoMgr();
        private static WeddingRoomDataMgr s_WeddingRoomMgr = new WeddingRoomDataMgr();

        public static StarLevelMgr StarLevelMgr
        {
            get { return s_StarLevelMgr; }
        }

        public static CTitleManager TitleDataMgr
        {
            get { return s_TitleDataMgr; }
        }

        public static CTransfomrInfoMgr TransfomrInfoMgr
        {
            get { return s_TransfomrInfoMgr; }
        }

        public static VehicleInfoMgr VehicleMgr
        {
            get { return s_VehicleMgr; }
        }

        public static WeddingRoomDataMgr WeddingRoomMgr
        {
            get { return s_WeddingRoomMgr; }
        }

        /// <summary>
        /// The shipped data folder: StaticData under the run folder's Assets.
        /// </summary>
        public static string DataDir
        {
            get { return Application.dataPath + "/StaticData/"; }
        }

        /// <summary>
        /// Loads every table from dataDir (ending with a separator) into new managers; the start
        /// calls it once with DataDir before anything looks a table up.
        /// </summary>
        public static void LoadStaticData(string dataDir)
        {
            s_StarLevelMgr = new StarLevelMgr();
            s_TitleDataMgr = new CTitleManager();
            s_TransfomrInfoMgr = new CTransfomrInfoMgr();
            s_VehicleMgr = new VehicleInfoMgr();
            s_WeddingRoomMgr = new WeddingRoomDataMgr();

            LoadTable(dataDir, "xq_starlevelconsume.dat", StarLevelMgr.Load);
            LoadTable(dataDir, "xq_title.dat", TitleDataMgr.Load);
            LoadTable(dataDir, "xq_transform.dat", TransfomrInfoMgr.Load);
            LoadTable(dataDir, "xq_clotheffecttransform.dat", TransfomrInfoMgr.LoadEffectTransfrom);
            LoadTable(dataDir, "xq_vehicle.dat", VehicleMgr.LoadVehicleDataInfo);
            LoadTable(dataDir, "xq_weddingroom.dat", WeddingRoomMgr.Load);
        }

        /// <summary>
        /// Opens the file and hands the stream to the manager's Load even when the file is missing,
        /// so the manager takes its own path for a stream that is not open.
        /// </summary>
        private static void LoadTable(string dataDir, string fileName, Func<XQFileStream, bool> load)
        {
            XQFileStream file = new XQFileStream();
            if (!file.Open(dataDir + fileName))
            {
                Debug.LogError("StaticData: " + fileName + " not found in " + dataDir);
            }

            bool loaded = load(file);
            if (!loaded || file.ReadFailed)
            {
                Debug.LogError("StaticData: " + fileName + " load data failed!");
            }
            file.Close();
        }
    }
}
