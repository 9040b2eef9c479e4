using System;
using System.Collections;
using LoveDance.Client.Common;
using LoveDance.Client.Common.Helper;
using LoveDance.Client.Data.Amusement;
using LoveDance.Client.Data.Chat;
using LoveDance.Client.Data.Child;
using LoveDance.Client.Data.CoupleCloth;
using LoveDance.Client.Data.DiamondLeague;
using LoveDance.Client.Data.Dyeing;
using LoveDance.Client.Data.GeneEffect;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data.MiShu;
using LoveDance.Client.Data.Model;
using LoveDance.Client.Data.Pose;
using LoveDance.Client.Data.ResData;
using LoveDance.Client.Data.Selection;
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
        private static CModelDataMgr s_ModelDataMgr = new CModelDataMgr();
        private static CResDataMgr s_ResDataMgr = new CResDataMgr();
        private static DiamondLeagueDataMgr s_DiamondLeagueDataMgr = new DiamondLeagueDataMgr();
        private static CoupleClothMgr s_CouplrClothDataMgr = new CoupleClothMgr();
        private static AmusementDataMgr s_AmusementMgr = new AmusementDataMgr();
        private static WeddingRoomDataMgr s_WeddingRoomMgr = new WeddingRoomDataMgr();
        private static ClothDyeDataMgr s_ClothDyeDataMgr = new ClothDyeDataMgr();
        private static EffectDyeDataMgr s_EffectDyeDataMgr = new EffectDyeDataMgr();
        private static CEffectInfoMgr s_EffectInfoMgr = new CEffectInfoMgr();
        private static SelectionTimeMgr s_SelectionTimeMgr = new SelectionTimeMgr();
        private static SelectionVipMgr s_SelectionVipMgr = new SelectionVipMgr();
        private static SelectionPraiseCountMgr s_SelectionPraiseCountMgr = new SelectionPraiseCountMgr();
        private static SelectionGiftMgr s_SelectionGiftMgr = new SelectionGiftMgr();
        private static SelectionPraiseRankingRewardMgr s_SelectionPraiseRankingRewardMgr = new SelectionPraiseRankingRewardMgr();
        private static SelectionPresentRankingRewardMgr s_SelectionPresentRankingRewardMgr = new SelectionPresentRankingRewardMgr();
        private static SelectionMallExchangeMgr s_SelectionMallExchangeMgr = new SelectionMallExchangeMgr();
        private static SelectionExtraMgr s_SelectionExtraMgr = new SelectionExtraMgr();
        private static CQuestDocMgr s_QuestDocMgr = new CQuestDocMgr();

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

        public static CModelDataMgr ModelDataMgr
        {
            get { return s_ModelDataMgr; }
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

        public static ClothDyeDataMgr ClothDyeDataMgr
        {
            get { return s_ClothDyeDataMgr; }
        }

        public static EffectDyeDataMgr EffectDyeDataMgr
        {
            get { return s_EffectDyeDataMgr; }
        }

        public static CEffectInfoMgr EffectInfoMgr
        {
            get { return s_EffectInfoMgr; }
        }

        public static SelectionTimeMgr SelectionTimeMgr
        {
            get { return s_SelectionTimeMgr; }
        }

        public static SelectionVipMgr SelectionVipMgr
        {
            get { return s_SelectionVipMgr; }
        }

        public static SelectionPraiseCountMgr SelectionPraiseCountMgr
        {
            get { return s_SelectionPraiseCountMgr; }
        }

        public static SelectionGiftMgr SelectionGiftMgr
        {
            get { return s_SelectionGiftMgr; }
        }

        public static SelectionPraiseRankingRewardMgr SelectionPraiseRankingRewardMgr
        {
            get { return s_SelectionPraiseRankingRewardMgr; }
        }

        public static SelectionPresentRankingRewardMgr SelectionPresentRankingRewardMgr
        {
            get { return s_SelectionPresentRankingRewardMgr; }
        }

        public static SelectionMallExchangeMgr SelectionMallExchangeMgr
        {
            get { return s_SelectionMallExchangeMgr; }
        }

        public static SelectionExtraMgr SelectionExtraMgr
        {
            get { return s_SelectionExtraMgr; }
        }

        public static CQuestDocMgr QuestDocMgr
        {
            get { return s_QuestDocMgr; }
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
            s_ModelDataMgr = new CModelDataMgr();
            s_ResDataMgr = new CResDataMgr();
            s_DiamondLeagueDataMgr = new DiamondLeagueDataMgr();
            s_CouplrClothDataMgr = new CoupleClothMgr();
            s_AmusementMgr = new AmusementDataMgr();
            s_WeddingRoomMgr = new WeddingRoomDataMgr();
            s_ClothDyeDataMgr = new ClothDyeDataMgr();
            s_EffectDyeDataMgr = new EffectDyeDataMgr();
            s_EffectInfoMgr = new CEffectInfoMgr();
            s_SelectionTimeMgr = new SelectionTimeMgr();
            s_SelectionVipMgr = new SelectionVipMgr();
            s_SelectionPraiseCountMgr = new SelectionPraiseCountMgr();
            s_SelectionGiftMgr = new SelectionGiftMgr();
            s_SelectionPraiseRankingRewardMgr = new SelectionPraiseRankingRewardMgr();
            s_SelectionPresentRankingRewardMgr = new SelectionPresentRankingRewardMgr();
            s_SelectionMallExchangeMgr = new SelectionMallExchangeMgr();
            s_SelectionExtraMgr = new SelectionExtraMgr();
            s_QuestDocMgr = new CQuestDocMgr();

            LoadTable(dataDir, "xq_item.dat", ItemDataMgr.Load);
            LoadTable(dataDir, "xq_chatmotion.dat", ChatDataMgr.Load);
            LoadTable(dataDir, "xq_vehicle.dat", VehicleMgr.LoadVehicleDataInfo);
            LoadTable(dataDir, "xq_title.dat", TitleDataMgr.Load);
            LoadTable(dataDir, "xq_starlevelconsume.dat", StarLevelMgr.Load);
            LoadTable(dataDir, "xq_transform.dat", TransfomrInfoMgr.Load);
            LoadTable(dataDir, "xq_clotheffecttransform.dat", TransfomrInfoMgr.LoadEffectTransfrom);
            LoadTable(dataDir, "Child.bytes", ChildDataMgr.Load);
            LoadTable(dataDir, "xq_pose.dat", PoseMgr.Load);
            LoadTable(dataDir, "xq_model.dat", ModelDataMgr.Load);
            LoadTable(dataDir, "xq_resdata.dat", ResDataMgr.Load);
            LoadWithLoader(dataDir, "xq_diamondleague.dat", new DiamondLeagueDataLoader());
            LoadWithLoader(dataDir, "diamondleaguerules.txt", new DiamondLeagueRulesLoader());
            LoadWithLoader(dataDir, "xq_coupleclothes.dat", new CoupleClothDataLoader());
            LoadTable(dataDir, "xq_amusement.dat", AmusementMgr.Load);
            LoadTable(dataDir, "xq_weddingroom.dat", WeddingRoomMgr.Load);
            LoadWithLoader(dataDir, "xq_clothdye.dat", new ClothDyeDataLoader());
            LoadWithLoader(dataDir, "xq_selection.dat", new SelectionDataLoader());
            LoadTable(dataDir, "xq_effectinfo.dat", EffectInfoMgr.Load);
            LoadTable(dataDir, "xq_quest.dat", QuestDocMgr.Load);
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
