/*
 * Holds one instance of each static data manager as a static property and fills them from table
 * files. The static constructor creates the managers, so the properties are non-null before any
 * loading. LoadStaticData replaces all of them with new instances and then reads the files in a
 * fixed order. Each file goes either through LoadTable, which passes an XQFileStream to a
 * manager's load delegate, or through LoadWithLoader, which runs a StaticDataLoader's enumerator
 * to its end. Failures are logged per file and do not stop the files after it.
 */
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
using LoveDance.Client.Data.Scene;
using LoveDance.Client.Data.ResData;
using LoveDance.Client.Data.Selection;
using LoveDance.Client.Data.StarLevel;
using LoveDance.Client.Data.Title;
using LoveDance.Client.Data.Transform;
using LoveDance.Client.Data.Vehicle;
using LoveDance.Client.Data.Wedding;
using LoveDance.Client.Logic.Ress;
using LoveDance.Client.Network.Music;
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
        /// <summary>
        /// The setters are private, so only NewManagers replaces these instances; anything that
        /// kept a reference to an earlier manager still sees that manager after a reload.
        /// </summary>
        public static CItemDataMgr ItemDataMgr { get; private set; }
        public static CChatMotionMgr ChatDataMgr { get; private set; }
        public static VehicleInfoMgr VehicleMgr { get; private set; }
        public static CTitleManager TitleDataMgr { get; private set; }
        public static LoveDance.Client.Data.LWStar.CLWStarDataMgr LWStarDataMgr { get; private set; }
        public static StarLevelMgr StarLevelMgr { get; private set; }
        public static CTransfomrInfoMgr TransfomrInfoMgr { get; private set; }

        public static LoveDance.Client.Data.PlayerMotion.CTransformAniMgr TransformAniMgr { get; private set; }
        public static ChildDataMgr ChildDataMgr { get; private set; }
        public static CModelDataMgr ModelDataMgr { get; private set; }
        public static CSceneDataMgr SceneDataMgr { get; private set; }
        public static PoseInfoMgr PoseMgr { get; private set; }
        public static CResDataMgr ResDataMgr { get; private set; }
        public static DiamondLeagueDataMgr DiamondLeagueDataMgr { get; private set; }
        public static CoupleClothMgr CouplrClothDataMgr { get; private set; }
        public static AmusementDataMgr AmusementMgr { get; private set; }
        public static WeddingRoomDataMgr WeddingRoomMgr { get; private set; }
        public static ClothDyeDataMgr ClothDyeDataMgr { get; private set; }
        public static EffectDyeDataMgr EffectDyeDataMgr { get; private set; }
        public static CEffectInfoMgr EffectInfoMgr { get; private set; }
        public static SelectionTimeMgr SelectionTimeMgr { get; private set; }
        public static SelectionVipMgr SelectionVipMgr { get; private set; }
        public static SelectionPraiseCountMgr SelectionPraiseCountMgr { get; private set; }
        public static SelectionGiftMgr SelectionGiftMgr { get; private set; }
        public static SelectionPraiseRankingRewardMgr SelectionPraiseRankingRewardMgr { get; private set; }
        public static SelectionPresentRankingRewardMgr SelectionPresentRankingRewardMgr { get; private set; }
        public static SelectionMallExchangeMgr SelectionMallExchangeMgr { get; private set; }
        public static SelectionExtraMgr SelectionExtraMgr { get; private set; }
        public static CQuestDocMgr QuestDocMgr { get; private set; }

        /// <summary>
        /// Runs before the first access to any member, so every property already holds an instance
        /// even if LoadStaticData has not run yet.
        /// </summary>
        static StaticData()
        {
            NewManagers();
        }

        /// <summary>
        /// The shipped data folder: StaticData under the run folder's Assets.
        /// </summary>
        public static string DataDir
        {
            // Application.dataPath is Unity's data folder path. The trailing slash matters because
            // LoadTable joins dataDir and the file name by plain concatenation.
            get { return Application.dataPath + "/StaticData/"; }
        }

        /// <summary>
        /// Loads every table from dataDir (ending with a separator) into new managers; the start
        /// calls it once with DataDir before anything looks a table up.
        /// </summary>
        public static void LoadStaticData(string dataDir)
        {
            // Fresh managers come first, so a second call does not mix rows into tables left by an
            // earlier load.
            NewManagers();

            LoadTable(dataDir, "xq_item.dat", ItemDataMgr.Load);
            LoadTable(dataDir, "xq_chatmotion.dat", ChatDataMgr.Load);
            LoadTable(dataDir, "xq_vehicle.dat", VehicleMgr.LoadVehicleDataInfo);
            LoadTable(dataDir, "xq_title.dat", TitleDataMgr.Load);
            LoadTable(dataDir, "xq_starlevelconsume.dat", StarLevelMgr.Load);
            LoadTable(dataDir, "xq_transform.dat", TransfomrInfoMgr.Load);
            // This is the same manager as on the line above, reading a second file: the cloth
            // effect transforms also go into TransfomrInfoMgr.
            LoadTable(dataDir, "xq_clotheffecttransform.dat", TransfomrInfoMgr.LoadEffectTransfrom);
            LoadTable(dataDir, "xq_transformani.dat", TransformAniMgr.LoadTransformAniInfo);
            LoadTable(dataDir, "Child.bytes", ChildDataMgr.Load);
            LoadTable(dataDir, "xq_pose.dat", PoseMgr.Load);
            LoadTable(dataDir, "xq_model.dat", ModelDataMgr.Load);
            LoadTable(dataDir, "xq_scene.dat", SceneDataMgr.Load);
            // The music table is held by CMusicInfoManager.MusicDataMgr rather than by a property
            // here, and NewManagers does not create it.
            LoadTable(dataDir, "xq_music.dat", CMusicInfoManager.MusicDataMgr.Load);
            LoadTable(dataDir, "xq_resdata.dat", ResDataMgr.Load);
            // A loader file does not go through LoadTable: the loader gets the folder and file
            // name and does its own opening and reading.
            LoadWithLoader(dataDir, "xq_diamondleague.dat", new DiamondLeagueDataLoader());
            LoadWithLoader(dataDir, "diamondleaguerules.txt", new DiamondLeagueRulesLoader());
            LoadWithLoader(dataDir, "xq_coupleclothes.dat", new CoupleClothDataLoader());
            LoadTable(dataDir, "xq_amusement.dat", AmusementMgr.Load);
            LoadTable(dataDir, "xq_weddingroom.dat", WeddingRoomMgr.Load);
            LoadWithLoader(dataDir, "xq_clothdye.dat", new ClothDyeDataLoader());
            LoadWithLoader(dataDir, "xq_selection.dat", new SelectionDataLoader());
            LoadTable(dataDir, "xq_effectinfo.dat", EffectInfoMgr.Load);
            // BigEmojiDataMgr.Load and BlessCardData.Load are reached through their type names,
            // not through an instance made in NewManagers.
            LoadTable(dataDir, "xq_bigemoji.dat", LoveDance.Client.Data.BigEmoji.BigEmojiDataMgr.Load);
            LoadTable(dataDir, "xq_quest.dat", QuestDocMgr.Load);
            LoadTable(dataDir, "xq_blesscard.dat", LoveDance.Client.Logic.WeddingBlessCard.BlessCardData.Load);
        }

        /// <summary>
        /// Assigns a new instance to every property above. A property added above but left out of
        /// this method would stay null.
        /// </summary>
        private static void NewManagers()
        {
            ItemDataMgr = new CItemDataMgr();
            ChatDataMgr = new CChatMotionMgr();
            VehicleMgr = new VehicleInfoMgr();
            TitleDataMgr = new CTitleManager();
            LWStarDataMgr = new LoveDance.Client.Data.LWStar.CLWStarDataMgr();
            StarLevelMgr = new StarLevelMgr();
            TransfomrInfoMgr = new CTransfomrInfoMgr();
            TransformAniMgr = new LoveDance.Client.Data.PlayerMotion.CTransformAniMgr();
            ChildDataMgr = new ChildDataMgr();
            PoseMgr = new PoseInfoMgr();
            ModelDataMgr = new CModelDataMgr();
            SceneDataMgr = new CSceneDataMgr();
            ResDataMgr = new CResDataMgr();
            DiamondLeagueDataMgr = new DiamondLeagueDataMgr();
            CouplrClothDataMgr = new CoupleClothMgr();
            AmusementMgr = new AmusementDataMgr();
            WeddingRoomMgr = new WeddingRoomDataMgr();
            ClothDyeDataMgr = new ClothDyeDataMgr();
            EffectDyeDataMgr = new EffectDyeDataMgr();
            EffectInfoMgr = new CEffectInfoMgr();
            SelectionTimeMgr = new SelectionTimeMgr();
            SelectionVipMgr = new SelectionVipMgr();
            SelectionPraiseCountMgr = new SelectionPraiseCountMgr();
            SelectionGiftMgr = new SelectionGiftMgr();
            SelectionPraiseRankingRewardMgr = new SelectionPraiseRankingRewardMgr();
            SelectionPresentRankingRewardMgr = new SelectionPresentRankingRewardMgr();
            SelectionMallExchangeMgr = new SelectionMallExchangeMgr();
            SelectionExtraMgr = new SelectionExtraMgr();
            QuestDocMgr = new CQuestDocMgr();
        }

        /// <summary>
        /// Opens the file and hands the stream to the manager's Load even when the file is missing,
        /// so the manager takes its own path for a stream that is not open.
        /// </summary>
        private static void LoadTable(string dataDir, string fileName, Func<XQFileStream, bool> load)
        {
            XQFileStream file = new XQFileStream();
            // A failed Open is only logged; load is still called with the unopened stream.
            // CModelDataMgr.Load and CSceneDataMgr.Load, for example, return false for such a
            // stream, which then logs the second message as well.
            if (!file.Open(dataDir + fileName))
            {
                Debug.LogError("StaticData: " + fileName + " not found in " + dataDir);
            }

            bool loaded = load(file);
            // ReadFailed is checked as well, so a Load that reports true is still logged when the
            // stream itself flagged a failed read; both cases log the same text.
            if (!loaded || file.ReadFailed)
            {
                Debug.LogError("StaticData: " + fileName + " load data failed!");
            }
            // Reached on the logged-failure paths as well as on success, so the stream is closed
            // after every load that returns.
            file.Close();
        }

        /// <summary>
        /// Runs a loader of the game that reads the file's bytes and hands them to its managers.
        /// </summary>
        private static void LoadWithLoader(string dataDir, string fileName, StaticDataLoader loader)
        {
            // The four nulls and the file name go straight to the loader's Load. MoveNext is
            // called until the enumerator ends, so the whole stepwise load runs synchronously
            // inside this call, with no frame in between.
            IEnumerator itor = loader.Load(dataDir, null, null, null, null, fileName);
            while (itor.MoveNext())
            {
            }
        }
    }
}
