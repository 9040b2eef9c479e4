namespace LoveDance.Client.Data.MiShu
{
    /// <summary>
    /// The texts of quest goals and rewards (cs_: format strings, slots as each goal fills them;
    /// cs_End joins goals and cs_EndAll closes the list) and the keys under which the quest item
    /// counts each goal's progress (jsonKey_, key).
    /// </summary>
    public class CompleteString
    {
        private static CompleteString s_Instance = null;

        public static CompleteString Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new CompleteString();
                }
                return s_Instance;
            }
        }

        public string cs_AddIntimacy = "Raise intimacy ({0}/{1})";
        public string cs_BreakUpClothesNum = "Break up clothes ({0}/{1})";
        public string cs_ChildActionCount = "Child actions ({0}/{1})";
        public string cs_ChildExploreCount = "Child explorations ({0}/{1})";
        public string cs_ChildFoodCount = "Feed the child ({0}/{1})";
        public string cs_ChildInteractCount = "Interact with the child ({0}/{1})";
        public string cs_ChildMaxLevel = "Raise a child to level {0}";
        public string cs_ChildPlayCount = "Play with the child ({0}/{1})";
        public string cs_ChildStudyCount = "Study with the child ({0}/{1})";
        public string cs_CommonAnnounce = "Common shows ({0}/{1}), level {2} or above";
        public string cs_CoupleAmuseRoomEffect = "Couple effects in the amusement park ({0}/{1})";
        public string cs_CoupleCommonRoomDance = "Couple dances in a room ({0}/{1})";
        public string cs_CoupleMagicLmapRoomDance = "Couple dances in the magic lamp ({0}/{1})";
        public string cs_CoupleOnline = "Be online with your partner {0} times";
        public string cs_DiamondLeagueDanceNum = "Diamond league dances ({0}/{1})";
        public string cs_End = ", ";
        public string cs_EndAll = "";
        public string cs_FairyBuyCount = "Fairy land purchases ({0}/{1})";
        public string cs_FairyDanceGroupMBFire = "Dance group fires with coins ({0}/{1})";
        public string cs_FairyDanceGroupMoneyFire = "Dance group fires with gold ({0}/{1})";
        public string cs_FairyLand = "Fairy land dances ({0}/{1})";
        public string cs_FairyPassStage = "Pass fairy land stage {0}";
        public string cs_FashionValueCount = "Fashion value ({0}/{1})";
        public string cs_HappyMusicNum = "Happy songs ({0}/{1})";
        public string cs_HasBoyChildNum = "Boys raised ({0}/{1})";
        public string cs_HasChildNum = "Children raised ({0}/{1})";
        public string cs_HasGrilChildNum = "Girls raised ({0}/{1})";
        public string cs_HornKeywordCount = "Send {0} horns with \"{1}\" ({2}/{3})";
        public string cs_InteractiveAction = "{0} interactions ({1}/{2})";
        public string cs_InteractiveAll = "Any";
        public string cs_InteractiveCouple = "Couple";
        public string cs_InteractiveCoupleAction = "{0} interactions with your partner ({1}/{2})";
        public string cs_InteractiveFriend = "Friendly";
        public string cs_InteractiveFunny = "Funny";
        public string cs_InteractiveIntimate = "Intimate";
        public string cs_LWStarPrivilege = "Use star privileges ({0}/{1})";
        public string cs_LanternBuyTenTimes = "Buy ten challenges ({0}/{1})";
        public string cs_LanternBuyVit = "Buy stamina ({0}/{1})";
        public string cs_LanternChallenge = "Challenge with {0} players";
        public string cs_LanternCostDust = "Spend dust ({0}/{1})";
        public string cs_LanternCostVit = "Spend stamina ({0}/{1})";
        public string cs_LanternGetDust = "Collect dust ({0}/{1})";
        public string cs_LanternUseTenTimes = "Use ten challenges ({0}/{1})";
        public string cs_MusicDiff = "on difficulty {0}";
        public string cs_MusicModel = "in mode {0}";
        public string cs_MusicScene = "in place {0}";
        public string cs_PassMainlineParlose = "Pass main stage {0}-{1}";
        public string cs_PassThemeParlose = "Pass theme stage {0}-{1}";
        public string cs_PickUpItemNum = "Pick up items ({0}/{1})";
        public string cs_PlayMainlineParlose = "Play main stages ({0}/{1})";
        public string cs_PlayThemeParlose = "Play theme stages ({0}/{1})";
        public string cs_RewardBindMCoin = "Bound coins x{0}";
        public string cs_RewardContribution = "Contribution x{0}";
        public string cs_RewardIntimacy = "Intimacy x{0}";
        public string cs_RewardVip = "VIP points x{0}";
        public string cs_RubMagicLamp = "Rub the magic lamp ({0}/{1})";
        public string cs_SceneInstallation = "Install scenes ({0}/{1})";
        public string cs_SelectionGift = "Send selection gifts ({0}/{1})";
        public string cs_SelectionJoin = "Join selections ({0}/{1})";
        public string cs_SelectionPraise = "Praise in selections ({0}/{1})";
        public string cs_StarMentorChallenge = "Star mentor challenges ({0}/{1})";
        public string cs_StarMentorReward = "Star mentor rewards ({0}/{1})";
        public string cs_UnlockShop = "Unlock shop row {0}";
        public string cs_UseMusic = "Dance {0}: ";
        public string cs_UseMusicCount = "({0}/{1})";
        public string cs_VarietyAnnounce = "Variety shows ({0}/{1}), level {2} or above";
        public string cs_beFlowers = "Receive flowers ({0}/{1})";
        public string cs_bePraise = "Be praised ({0}/{1})";
        public string cs_flowers = "Send flowers ({0}/{1})";
        public string cs_praise = "Praise others ({0}/{1})";
        public string jsonKey_AddIntimacy = "AddIntimacy";
        public string jsonKey_BreakUpClothesNum = "BreakUpClothesNum";
        public string jsonKey_ChildActionNum = "ChildActionNum";
        public string jsonKey_ChildExploreNum = "ChildExploreNum";
        public string jsonKey_ChildFoodNum = "ChildFoodNum";
        public string jsonKey_ChildInteractNum = "ChildInteractNum";
        public string jsonKey_ChildPlayNum = "ChildPlayNum";
        public string jsonKey_ChildStudyNum = "ChildStudyNum";
        public string jsonKey_CommonAnnounce = "CommonAnnounce";
        public string jsonKey_DanceGroupMBFire = "DanceGroupMBFire";
        public string jsonKey_DanceGroupMoneyFire = "DanceGroupMoneyFire";
        public string jsonKey_DiamondLeagueDanceNum = "DiamondLeagueDanceNum";
        public string jsonKey_FairyBuyCount = "FairyBuyCount";
        public string jsonKey_FairyLand = "FairyLand";
        public string jsonKey_FairyPassStage = "FairyPassStage";
        public string jsonKey_HappyMusicNum = "HappyMusicNum";
        public string jsonKey_HasBoyChildNum = "HasBoyChildNum";
        public string jsonKey_HasChildNum = "HasChildNum";
        public string jsonKey_HasGrilChildNum = "HasGrilChildNum";
        public string jsonKey_HornKeywordCount = "HornKeywordCount";
        public string jsonKey_InteractiveAction = "InteractiveAction";
        public string jsonKey_LWStarPrivilege = "LWStarPrivilege";
        public string jsonKey_MagicLampCostDust = "MagicLampCostDust";
        public string jsonKey_MagicLampCostVit = "MagicLampCostVit";
        public string jsonKey_MagicLampGetDust = "MagicLampGetDust";
        public string jsonKey_MagicLampTenChallenge = "MagicLampTenChallenge";
        public string jsonKey_MagicLamp_BuyTenChallenge = "MagicLamp_BuyTenChallenge";
        public string jsonKey_MagicLamp_BuyVit = "MagicLamp_BuyVit";
        public string jsonKey_MagicLamp_Dust = "MagicLamp_Dust";
        public string jsonKey_MagicLamp_PlayMainlineParlose = "MagicLamp_PlayMainlineParlose";
        public string jsonKey_MagicLamp_PlayThemeParlose = "MagicLamp_PlayThemeParlose";
        public string jsonKey_PickUpItemNum = "PickUpItemNum";
        public string jsonKey_SceneInstallation = "SceneInstallation";
        public string jsonKey_SelectionGift = "SelectionGift";
        public string jsonKey_SelectionJoinNum = "SelectionJoinNum";
        public string jsonKey_SelectionPraise = "SelectionPraise";
        public string jsonKey_StarMentor = "StarMentor";
        public string jsonKey_StarMentorReward = "StarMentorReward";
        public string jsonKey_StarShowBeFlowers = "StarShowBeFlowers";
        public string jsonKey_StarShowBePraise = "StarShowBePraise";
        public string jsonKey_StarShowFlowers = "StarShowFlowers";
        public string jsonKey_StarShowPraise = "StarShowPraise";
        public string jsonKey_VarietyAnnounce = "VarietyAnnounce";
        public string keyCoupleAmuseEffect = "CoupleAmuseEffect";
        public string keyCoupleCommonDance = "CoupleCommonDance";
        public string keyCoupleMagicLampDance = "CoupleMagicLampDance";
    }
}
