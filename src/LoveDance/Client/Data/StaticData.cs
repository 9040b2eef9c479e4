using System;
using System.Collections;
using LoveDance.Client.Common;
using LoveDance.Client.Common.Helper;
using LoveDance.Client.Data.Amusement;
using LoveDance.Client.Data.Chat;
using LoveDance.Client.Data.Child;
using LoveDance.Client.Data.CoupleCloth;
using LoveDance.Client.Data.DiamondLeague;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data.Pose;
using LoveDance.Client.Data.ResData;
using LoveDance.Client.Data.StarLevel;
using LoveDance.Client.Data.Title;
using LoveDance.Client.Data.Transform;
using LoveDance.Client.Data.Vehicle;
using LoveDance.Client.Data.Wedding;
using LoveDance.Client.Logic.Ress;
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
        private static CItemDataMgr s_ItemDataMgr = new CItemDataMgr();
        private static CChatMotionMgr s_ChatDataMgr = new CChatMotionMgr();
        private static VehicleInfoMgr s_VehicleMgr = new VehicleInfoMgr();
        private static CTitleManager s_TitleDataMgr = new CTitleManager();
        private static StarLevelMgr s_StarLevelMgr = new StarLevelMgr();
        private static CTransfomrInfoMgr s_TransfomrInfoMgr = new CTransfomrInfoMgr();
        private static ChildDataMgr s_ChildDataMgr = new ChildDataMgr();
        private static PoseInfoMgr s_PoseMgr = new PoseInfoMgr();
        private static CResDataMgr s_ResDataMgr = new CResDataMgr();
        private static DiamondLeagueDataMgr s_DiamondLeagueDataMgr = new DiamondLeagueDataMgr();
        private static CoupleClothMgr s_CouplrClothDataMgr = new CoupleClothMgr();
        private static AmusementDataMgr s_AmusementMgr = new AmusementDataMgr();
        private static WeddingRoomDataMgr s_WeddingRoomMgr = new WeddingRoomDataMgr();

        public static CItemDataMgr ItemDataMgr
        {
            get { return s_ItemDataMgr; }
        }

        public static CChatMotionMgr ChatDataMgr
        {
            get { return s_ChatDataMgr; }
        }

        public static VehicleInfoMgr VehicleMgr
        {
            get { return s_VehicleMgr; }
        }

        public static CTitleManager TitleDataMgr
        {
            get { return s_TitleDataMgr; }
        }

        public static StarLevelMgr StarLevelMgr
        {
            get { return s_StarLevelMgr; }
        }

        public static CTransfomrInfoMgr TransfomrInfoMgr
        {
            get { return s_TransfomrInfoMgr; }
        }

        public static ChildDataMgr ChildDataMgr
        {
            get { return s_ChildDataMgr; }
        }

        public static PoseInfoMgr PoseMgr
        {
            get { return s_PoseMgr; }
        }

        public static CResDataMgr ResDataMgr
        {
            get { return s_ResDataMgr; }
        }

        public static DiamondLeagueDataMgr DiamondLeagueDataMgr
        {
            get { return s_DiamondLeagueDataMgr; }
        }

        public static CoupleClothMgr CouplrClothDataMgr
        {
            get { return s_CouplrClothDataMgr; }
        }

        public static AmusementDataMgr AmusementMgr
        {
            get { return s_AmusementMgr; }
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
            s_ItemDataMgr = new CItemDataMgr();
            s_ChatDataMgr = new CChatMotionMgr();
            s_VehicleMgr = new VehicleInfoMgr();
            s_TitleDataMgr = new CTitleManager();
            s_StarLevelMgr = new StarLevelMgr();
            s_TransfomrInfoMgr = new CTransfomrInfoMgr();
            s_ChildDataMgr = new ChildDataMgr();
            s_PoseMgr = new PoseInfoMgr();
            s_ResDataMgr = new CResDataMgr();
            s_DiamondLeagueDataMgr = new DiamondLeagueDataMgr();
            s_CouplrClothDataMgr = new CoupleClothMgr();
            s_AmusementMgr = new AmusementDataMgr();
            s_WeddingRoomMgr = new WeddingRoomDataMgr();

            LoadTable(dataDir, "xq_item.dat", ItemDataMgr.Load);
            LoadTable(dataDir, "xq_chatmotion.dat", ChatDataMgr.Load);
            LoadTable(dataDir, "xq_vehicle.dat", VehicleMgr.LoadVehicleDataInfo);
            LoadTable(dataDir, "xq_title.dat", TitleDataMgr.Load);
            LoadTable(dataDir, "xq_starlevelconsume.dat", StarLevelMgr.Load);
            LoadTable(dataDir, "xq_transform.dat", TransfomrInfoMgr.Load);
            LoadTable(dataDir, "xq_clotheffecttransform.dat", TransfomrInfoMgr.LoadEffectTransfrom);
            LoadTable(dataDir, "Child.bytes", ChildDataMgr.Load);
            LoadTable(dataDir, "xq_pose.dat", PoseMgr.Load);
            LoadTable(dataDir, "xq_resdata.dat", ResDataMgr.Load);
            LoadWithLoader(dataDir, "xq_diamondleague.dat", new DiamondLeagueDataLoader());
            LoadWithLoader(dataDir, "diamondleaguerules.txt", new DiamondLeagueRulesLoader());
            LoadWithLoader(dataDir, "xq_coupleclothes.dat", new CoupleClothDataLoader());
            LoadTable(dataDir, "xq_amusement.dat", AmusementMgr.Load);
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

        /// <summary>
        /// Runs a loader of the game that reads the file's bytes and hands them to its managers.
        /// </summary>
        private static void LoadWithLoader(string dataDir, string fileName, StaticDataLoader loader)
        {
            IEnumerator itor = loader.Load(dataDir, null, null, null, null, fileName);
            while (itor.MoveNext())
            {
            }
        }
    }
}
