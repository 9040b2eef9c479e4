/*
 * Declares the byte-based code sets that quest data is read with: start conditions, ways a quest
 * ends, how it starts, completion goals, reward kinds, quest kinds, states, tracked function uses
 * and screen targets. The sets hold named numbers and no logic, so changing a number changes which
 * member a stored byte decodes to. Some sets fix each value by hand, others count on from the
 * member before, and several add second names that share a value. Many names recur across sets
 * with other numbers, so a value only means something together with its set.
 */
namespace LoveDance.Client.Data.MiShu
{
    /// <summary>
    /// Start conditions are fixed by hand from 0 to 29 with no gaps. Quest_Condition_Max has no
    /// written number and counts on to 30, so a condition added as 30 before it would push
    /// Quest_Condition_Max to 31.
    /// </summary>
    public enum Quest_Condition_Type : byte
    {
        Quest_Condition_None = 0,

        Quest_Condition_LevelMin = 1,
        
        Quest_Condition_VipLevel = 2,
        
        Quest_Condition_Sex = 3,
        
        Quest_Condition_XingZuo = 4,

        Quest_Condition_HasLover = 5,
        
        Quest_Condition_HasMarried = 6,

        Quest_Condition_Intimacy = 7,
        
        Quest_Condition_PreQuest = 8,

        Quest_Condition_ObtainItem = 9,
        
        Quest_Condition_UseItem = 10,
        
        Quest_Condition_HasDanceGroup = 11,

        Quest_Condition_DanceGroupContribution = 12,
        
        Quest_Condition_DanceGroupLevel = 13,

        Quest_Condition_Item = 14,

        Quest_Condition_ChargeVersion= 15,

        /// <summary>
        /// FashionValue here is 16, while the member of the same name in Quest_Complete_Type is 67.
        /// LanternBuyVit is likewise 18 here and 69 there. A value cast from one set into the other
        /// lands on an unrelated member: condition 16 read as a goal is Quest_Complete_UseMusic.
        /// </summary>
        FashionValue = 16,          //达到时装值要求

        MagicLampDance = 17,            //神灯乐园—体力消耗跳舞
        
        LanternBuyVit = 18,
        
        LanternCostVit = 19,
        
        LanternGetVit = 20,
        
        ActivedMainlineParclose = 21, //开启主线关卡
        
        ActivedMagicLampShop = 22, //开启商店兑换
        
        PassMianlineParclose = 23, //通过主线关卡
        
        PassThemeParclose = 24, //通过主题关卡
        
        LanternTenChallenge = 25, //进行一轮十连舞
        
        LanternBuyTenChallenge = 26, //购买一次十连舞
        
        LanternGetDust = 27, //领取一次神灯尘埃
        
        LanternCostDust = 28, //消耗X次神灯尘埃
        
        LanternHasStar=29,//是否拥有好友星星
        


        /// <summary>
        /// Sits one past the last condition, at 30, so a loop from 0 that stops before it covers
        /// all 30 codes.
        /// </summary>
        Quest_Condition_Max
    };
    
    /// <summary>
    /// Fixed at 0 to 3; the zero member is also what default(Quest_Destroy_Type) yields.
    /// </summary>
    public enum Quest_Destroy_Type : byte
    {
        Quest_Destroy_None = 0,
        
        Quest_Destroy_Level = 1,
        
        Quest_Destroy_Divorce = 2,
        
        Quest_Destroy_LeaveDanceGroup = 3,
    };

    public enum QUESTSTARTTYPE : byte
    {
        QST_BYNONE = 0,
        QST_BYSYS_SEND = 1,
        /// <summary>
        /// Takes 2 by counting on from QST_BYSYS_SEND = 1.
        /// </summary>
        QST_BYSELF_ACEPT,
    };

    /// <summary>
    /// Completion goals come in three runs. The first counts on from Quest_Complete_None = 0
    /// without written numbers and ends at EQuest_Complete_LWStarPrivilege = 47. The second
    /// restarts at Music_Complete_None = 50 and ends at Music_Complete_Model = 66. From
    /// FashionValue = 67 to Quest_Complete_Selection_Gift = 102, each value is written out, and all
    /// of them fit the byte base.
    /// </summary>
    public enum Quest_Complete_Type : byte
    {
        Quest_Complete_None = 0,

        Quest_Complete_Level,

        Quest_Complete_FriendCount,

        Quest_Complete_VipLevel,

        Quest_Complete_HasLover,

        Quest_Complete_HasMarried,

        Quest_Complete_Intimacy,

        Quest_Complete_HasDanceGroup,

        Quest_Complete_DanceGroupContribution,

        Quest_Complete_DanceGroupTotalContribution,

        Quest_Complete_DanceGroupTotalHonor,

        Quest_Complete_UseCloth,

        Quest_Complete_UseItem,

        Quest_Complete_ObtainItem,

        Quest_Complete_OpenWeb,

        Quest_Complete_UseFunction,

        /// <summary>
        /// Counts to 16, the value that the alias UseMusic at the end of the set also carries.
        /// Because of such shared values, ToString or Enum.GetName on 16 may give either name.
        /// </summary>
        Quest_Complete_UseMusic,

        Quest_Complete_Item,

        Quest_Complete_OpenComponent,

        Quest_Complete_MatchMusicEnd,

        Quest_Complete_Magiclamp,

        Quest_Complete_BuyItem,	// 购买物品数量[任意道具]

        Quest_Complete_ClothEffectReplace,	// 替换服装特效的次数

        Quest_Complete_ClothEffectLevelUp,	// 服装特效升级的次数

        Quest_Complete_MagicArrayGold,	// 魔法阵耗魔豆数量

        Quest_Complete_MagicArrayMCoin,	// 魔法阵耗魔币数量

        Quest_Complete_HasItems,        //  拥有指定道具

        Quest_Complete_FairyLand,       // 魔法印记的关注数量

        Quest_Complete_FairyBuyCount,	// 魔法印记购买次数

        Quest_Complete_FairyPassStage,	// 魔法印记通关关卡编号

        Quest_Complete_DanceGroupMoneyFire,	// 帮会使用魔豆烟花的次数

        Quest_Complete_DanceGroupMBFire,	// 帮会使用魔币烟花的次数

        Quest_Complete_Couple_CommonRoomDance,	// 情侣共舞     普通房间情侣共舞

        Quest_Complete_Couple_MagicLmapRoomDance, // 魔法飞灯     情侣共舞

        Quest_Complete_Couple_AmuseRoomEffect,	// 休闲娱乐情侣时装特效     奇幻舞台与缤纷水池

        Quest_Complete_HornKeyword,		// 使用指定关键字小喇叭    次数

        Quest_Complete_Couple_Online, //情侣双方同时在线__次

        Quest_Complete_StarShow_CommonAnnounce, //发表明星公告__次数

        Quest_Complete_StarShow_VarietyAnnounce,    // 发表明星综艺__次数

        Quest_Complete_AddIntimacy,    // 增加情侣&师徒情侣度__value

        Quest_Complete_InteractiveAction,   //对主播互动__texture

        /// <summary>
        /// The EQuest_ prefix does not break the count: these seven members are 41 to 47.
        /// </summary>
        EQuest_Complete_StarShow_Praise, //完成对明星好评,排除主播
        EQuest_Complete_StarShow_Flowers, //完成对明星送花,排除主播
        EQuest_Complete_StarShow_BePraise, //完成对我收到明星好评,排除主播
        EQuest_Complete_StarShow_BeFlowers,//完成对我收到明星送花，排除主播
        EQuest_Complete_DoCallNum,//完成我叫人的次数
        EQuest_Complete_HasChild,//是否拥有道具
        EQuest_Complete_LWStarPrivilege,//激活变装前的特权等级
        
        /// <summary>
        /// Written as 48, one past the counted run above. A goal added just above it without a
        /// number would also be 48 and share this value, which C# accepts silently.
        /// </summary>
        Quest_Complete_CommonMax = 48,

        /// <summary>
        /// Restarts at 50, so no member has 49. The counted music goals after it are 51 to 66; for
        /// example, Music_Complete_Rank is 57.
        /// </summary>
        Music_Complete_None = 50,

        Music_Complete_Scene, // 混合模式 1：休闲娱乐 2：房内多人 3：房内双人 4：单人比赛

        Music_Complete_Diff,  // 舞曲难度等级

        Music_Complete_SceneHuman,    // 房内与多人玩家共同通关

        Music_Complete_SceneFriend,   // 房内与好友通关

        Music_Complete_HasLover,  // 情侣共舞

        Music_Complete_DanceGroup,    // 帮会成员

        Music_Complete_Rank,	// 比赛排名

        Music_Complete_EvalLevel, // 评估等级

        Music_Complete_Free,  // 休闲娱乐无评估得分

        Music_Complete_Team,  // 房内多人  票数

        Music_Complete_Score, // 比赛评估项目__分数

        Music_Complete_Perfect,   // 出现perfect判定__连击

        Music_Complete_ConPerfect,    // 连续出现perfect判定__连击

        Music_Complete_Combo, // 连击数超过__个音符  连击

        Music_Complete_MissMax,   // miss条件为__个及以下

        /// <summary>
        /// Ends the second run at 66, right below the written FashionValue = 67. A member inserted
        /// anywhere in this run would push Music_Complete_Model to 67 and collide with
        /// FashionValue.
        /// </summary>
        Music_Complete_Model, // 从指定难度下指定模式

        /// <summary>
        /// From here on every value is written out, so moving these lines does not change any
        /// number.
        /// </summary>
        FashionValue = 67,         //时装值

        LanternChallenge = 68,         //神灯（免费）挑战舞曲渠道

        LanternBuyVit = 69,            //神灯购买体力

        LanternUnlockShop = 70,        //神灯解锁商店

        PassMainlineParlose=71,//Finish the main level

        PlayMainlineParlose=72,//Punch at the ending screen of the main level

        PassThemeParlose=73,//Finish the theme level

        PlayThemeParlose=74,//Punch at the ending screen of the theme level
        
        RubMagicLamp=75,//Rub the lamp

        LanternGetDust=76,//Collect the lantern dust

        LanternCostDust=77,//Consume the lantern dust

        LanternTenChallenge = 78,         //10连舞

        LanternBuyTenChallenge = 79,         //购买10连舞

        LanternCostVit = 80, //消耗神灯体力
        
        Music_Complete_Abit = 81,             // 某舞曲一连击

        Music_Complete_TenBit = 82,             // 某舞曲十连击

        Child_PlayGame=83,//完成X次玩游戏

        Child_Food=84,//完成X次喂食物

        Child_Study=85,//完成X次学习

        Child_Action=86,//完成X次动作培养

        Child_Interact=87,//完成X次娱乐互动

        Child_Gril=88,//完成X次选择Gril宝宝

        Child_Boy=89,//完成X次选择Boy
        
        Child_MaxLevel=90,//购买最大值
        
        StarMentor_Challenge_Count=91,//完成继续挑战X次
        
        StarMentor_Reward_Count=92,//通过关卡领取奖励X次
        
        PickUpItem_Count=93,//点击推翻X次
        
        BreakUpClothes_Count=94,//破坏衣物X次
        
        HappyMusic_Count=95,//查看开心时光X次
        
        ChildExplore_Count=96,//次儿童探索
        
        Scene_Installation_Count=97,//次场景摆设
        
        DiamondLeagueDance_Num=98,//完成X次钻石联赛模式

        Music_Complete_CarryBaby = 99,//Carry a baby

        Quest_Complete_Selection_Join=100,//完成海选练习上限

        Quest_Complete_Selection_Praise=101,//完成海选好评上限

        /// <summary>
        /// Highest value, 102. The four aliases after it reuse 16, 51, 52 and 66, so a member added
        /// after them without a number would count on from 66 to 67 and share FashionValue's value.
        /// </summary>
        Quest_Complete_Selection_Gift=102,//完成海选送花上限

        // The song goals under the names DailyQuestItem uses.
        UseMusic = Quest_Complete_UseMusic, UseMusicScene = Music_Complete_Scene, UseMusicDiff = Music_Complete_Diff, UseMusicModel = Music_Complete_Model,
    }
    
    /// <summary>
    /// Reward kinds are fixed by hand from 0 to 21, with Quest_Reward_MAX counting on to 22. The
    /// eight VIP kinds mirror the first eight at an offset of 8: Quest_Reward_Exp 1 pairs with
    /// Quest_VipReward_Exp 9, and Quest_Reward_BindMCoin 8 with Quest_VipReward_BindMCoin 16. The
    /// medal pair does not follow this and sits at 17 and 18.
    /// </summary>
    public enum Quest_Reward_Type : byte
    {
        Quest_Reward_None = 0,
        
        Quest_Reward_Exp = 1,
        
        Quest_Reward_Money = 2,
        
        Quest_Reward_Honor = 3,
        
        Quest_Reward_Contribution = 4,
        
        Quest_Reward_VipValue = 5,
        
        Quest_Reward_Intimacy = 6,
        
        Quest_Reward_Item = 7,
        
        Quest_Reward_BindMCoin = 8,
        //以上为奖励配置
        
        Quest_VipReward_Exp = 9,
        
        Quest_VipReward_Money = 10,
        
        Quest_VipReward_Honor = 11,
        
        Quest_VipReward_Contribution = 12,
        
        Quest_VipReward_VipValue = 13,
        
        Quest_VipReward_Intimacy = 14,
        
        Quest_VipReward_Item = 15,
        
        Quest_VipReward_BindMCoin = 16,

        Quest_Reward_Medal = 17,

        Quest_VipReward_Medal = 18,

        Quest_Activeness = 19,

        Quest_Reward_Charm = 20,
        
        Quest_Reward_CardFrame=21,

        Quest_Reward_MAX
    }
    
    /// <summary>
    /// The only set in this file on a ushort base; its values are 0 to 2.
    /// </summary>
    public enum QuestHornType : ushort
    {
        Small = 0, 
        
        Big = 1,
        
        SmallOrBig = 2,
    };
    
    public enum MiShuType : byte
    {
        None = 0,
        
        PushFunc = 1,
        
        DailyQuset = 2,
        
        SideQuest = 3,
        
        ActivityQuest = 4,
        
        ClothHouse = 5,
        
        Comeback = 6,

        /// <summary>
        /// Written as 7, right after Comeback = 6; a type added as 7 would share Max's value.
        /// </summary>
        Max = 7,
    }
    
    /// <summary>
    /// Counted from None = 0: Intimate 1, Friend 2, Funny 3, All 4 and IsCouple 5, so All is not
    /// the highest member.
    /// </summary>
    public enum InteractiveType : byte
    {
        None = 0,
        Intimate,
        Friend,
        Funny,
        All,
        IsCouple,
    }
    
    /// <summary>
    /// Quest kinds are fixed by hand at 0 to 12, with MAX = 13. The numbers differ from EQuestType
    /// below, where EVERYDAY is 1 and NORMAL 2 against 2 and 8 here, so casting between the two
    /// sets changes the kind.
    /// </summary>
    public enum EKindType : byte
    {
        None = 0,

        ACTIVCITY = 1,

        EVERYDAY = 2,

        ACTIVENESS = 3,

        CONSTELLATION = 4,

        MAIN = 5,

        DANCE_GROUP = 6,

        MARRIAGE = 7,

        NORMAL = 8,

        EVERYWEEK = 9,

        PROGRESSIVE = 10,

        ADVENTURE = 11,

        THEMEACTIVITY = 12,

        MAX = 13
    }
    
    /// <summary>
    /// Counted from None = 0, so EVERYDAY is 1, NORMAL 2, ACTIVITY 3, ADVENTURE 4 and THEMEACTIVITY
    /// 5.
    /// </summary>
    public enum EQuestType : byte
    {
        None = 0,
        EVERYDAY,
        NORMAL,
        ACTIVITY,
        ADVENTURE,
        THEMEACTIVITY
    }
    
    /// <summary>
    /// Counted from None = 0 in list order, UnRead 1 up to HaveAward 5, so a numeric comparison of
    /// states follows that order. CanGetReward and HasGetReward are 4 and 5 again, and a state
    /// added after them without a number would be 6.
    /// </summary>
    public enum QuestState : byte
    {
        None = 0,
        UnRead,
        HaveRead,
        Doing,
        UnAward,
        HaveAward,
        // The same states under the names DailyQuestItem uses.
        CanGetReward = UnAward, HasGetReward = HaveAward,
    }
    
    /// <summary>
    /// No member after UF_None = 0 has a written number, so each value is its position:
    /// UF_ChangeName is 1, UF_OpenMall 22 and UF_LoginGame 41. Inserting a member anywhere but at
    /// the end shifts every value after it.
    /// </summary>
    public enum CompleteUseFunction : byte
    {
        UF_None = 0,
        UF_ChangeName,              //更改名字
        UF_ChangeDescribe,          // 更改签名
        UF_ChangeTitle,             //更改称号(系统称号)
        UF_ChangeSpecialTitle,      //更改称号(特殊称号)
        UF_BuyItem,                 //购买物品
        UF_UseLucky,                //使用幸运值
        UF_ChargeTurntable,         //充值转盘抽奖
        UF_TenLucky,                //十次幸运值抽奖
        UF_SaveImage,               //保存图像
        UF_ReceiveVIP,              //领取VIP每日奖励
        UF_CreateRoom,              //创建房间
        UF_PhotographSingle,        //摄影--个人拍照
        UF_PhotographLover,         //摄影--情侣拍照
        UF_PhotographMuti,          //摄影--多人拍照
        UF_SharePhoto,              //分享照片
        UF_PhotographSuccess,       //摄影完成（完成一局）
        UF_UploadPhotograph,        //上传照片
        UF_SendDanceRequire,        //发出舞曲邀请
        UF_RewardSevenDay,          //领取前七天签到奖励
        UF_RewardCheckIn,           //签到属性
        UF_RewardReCheckIn,         //补签属性
        UF_OpenMall,                //打开商城
        UF_AddFriend,               //添加好友
        UF_WatchGuideTradition,     //查看引导--新手引导--传统模式
        UF_WatchGuideOsu,           //查看引导--新手引导--OSU模式
        UF_WatchGuideADB,           //查看引导--新手引导--abd模式
        UF_WatchGuideSuperOsu,      //查看引导--新手引导--superOsu模式
        UF_OpenClothEffect,         //打开服装特效
        UF_ClothEffectReplace,      //洗特效
        UF_ClothEffectLevelUp,      //升级特效
        UF_MagicLampRoomGuide,      //魔法灯房间引导完成
        UF_MagicLampMultiGuide,     //多人神灯模式引导完成
        UF_MagicLampSingleGuide,    //单人神灯模式引导完成
        UF_MagicLampShopGuide,      //神灯商店引导完成
        UF_MagicArrayGuide,         //魔法阵引导完成
        UF_NewFunctionGuide,        //新功能介绍引导
        UF_StarShowGuideStep1,      //成为脱口秀引导--发帖子
        UF_StarShowGuideStep2,      //成为脱口秀引导--精彩推荐
        UF_StarShowGuideStep3,      //成为脱口秀引导--成为签约主播
        UF_WatchGuideStar,          //明星脱球秀互动引导
        UF_LoginGame,               //登陆游戏
    };

    /// <summary>
    /// Screen targets are counted from None = 0: Target_World 1 through Target_SelectionGame 39,
    /// then Max 40 and Target_Cotent 41. Target_Cotent lies past Max, so a loop that stops at Max
    /// never reaches it. No alias below refers to Target_MyDanceGroup (13) or Target_Cotent.
    /// </summary>
    public enum JumpType : byte
    {
        None = 0,
        Target_World,
        Target_SignIn,
        Target_MagicArray,
        Target_SevenReward,
        Target_SevenGoal,
        Target_Lobby,
        Target_VIP,
        Target_Mall,
        Target_Puzzle,
        Target_Setting,
        Target_SettingTutorial,
        Target_DanceGroup,
        Target_MyDanceGroup,
        Target_Amusement,
        Target_StarShow,
        Target_CatTreasure,
        Target_Wedding,
        Target_Ranking,
        Target_Activity,
        Target_Welfare,
        Target_StarShowMall,
        Target_SpecialMall,
        Target_LanternMall,
        Target_DancGroupMall,
        Target_LanternLobby,
        Target_ClothDecompose,
        Target_LwStar,
        Target_Exchange,
        Target_ChildHome,
        Target_CumulativeSpend,
        Target_MagicWorkShop,
        Target_RelationCircle,
        Target_LoveFund,
        Target_MonthCard,
        Target_MusicList,
        Target_ClothDyeing,
        Target_StarLevel,
        Target_DiamondLeague,
        Target_SelectionGame,
        /// <summary>
        /// Counts on to 40. The aliases below all have written values, so they move neither Max nor
        /// Target_Cotent.
        /// </summary>
        Max,
        // A quest that only tells something and leads nowhere.
        Target_Cotent,
        // The same targets under the names GoToTargetControl and GlobUI_GoToTargetControl use.
        Target_Tutorial = Target_SettingTutorial, Target_Accumulative = Target_CumulativeSpend,
        /// <summary>
        /// Each SwitchUITo name carries its target's number, for example SwitchUIToWorld 1 and
        /// SwitchUIToSelection 39. Some names differ from their target, such as
        /// SwitchUIToLanternRoom for Target_LanternLobby (25) and SwitchUIToMagicWorkChop for
        /// Target_MagicWorkShop (31). With so many shared values, ToString on a JumpType may return
        /// any of the names for it.
        /// </summary>
        SwitchUIToWorld = Target_World, SwitchUIToSignIn = Target_SignIn, SwitchUIToMagicArray = Target_MagicArray, SwitchUIToSevenReward = Target_SevenReward,
        SwitchUIToSevenGoal = Target_SevenGoal, SwitchUIToLobby = Target_Lobby, SwitchUIToVIP = Target_VIP, SwitchUIToMall = Target_Mall, SwitchUIToPuzzle = Target_Puzzle,
        SwitchUIToSetting = Target_Setting, SwitchUIToTutorial = Target_SettingTutorial, SwitchUIToDanceGroup = Target_DanceGroup, SwitchUIToAmusement = Target_Amusement,
        SwitchUIToStarShow = Target_StarShow, SwitchUIToCatTreasure = Target_CatTreasure, SwitchUIToWedding = Target_Wedding, SwitchUIToRanking = Target_Ranking,
        SwitchUIToActivity = Target_Activity, SwitchUIToWelfare = Target_Welfare, SwitchUIToStarShowMall = Target_StarShowMall, SwitchUIToSpecialMall = Target_SpecialMall,
        SwitchUIToLanternMall = Target_LanternMall, SwitchUIToDancGroupMall = Target_DancGroupMall, SwitchUIToLanternRoom = Target_LanternLobby,
        SwitchUIToClothDecompose = Target_ClothDecompose, SwitchUIToLwStar = Target_LwStar, SwitchUIToExchange = Target_Exchange, SwitchUIToChildHome = Target_ChildHome,
        SwitchUIToCumulativeSpend = Target_CumulativeSpend, SwitchUIToMagicWorkChop = Target_MagicWorkShop, SwitchUIToRelationCircle = Target_RelationCircle,
        SwitchUIToLoveFund = Target_LoveFund, SwitchUIToMonthCard = Target_MonthCard, SwitchUIToMusicList = Target_MusicList, SwitchUIToClothDyeing = Target_ClothDyeing,
        SwitchUIToStarLevel = Target_StarLevel, SwitchUIToDiamondLeague = Target_DiamondLeague, SwitchUIToSelection = Target_SelectionGame,
        // ... and under the names AdventureGoToTargetControl uses.
        ActivityCenter = Target_Activity, AmusementHall = Target_Amusement, CatTreasure = Target_CatTreasure, DanceGroup = Target_DanceGroup, DanceRoom = Target_Lobby,
        /// <summary>
        /// Names and targets differ in this group too: DanceRoom is Target_Lobby (6), NewYearRoom
        /// is Target_LanternLobby (25) and DrumOfLove is Target_DiamondLeague (38), so matching has
        /// to go by value.
        /// </summary>
        MagicArray = Target_MagicArray, Mall = Target_Mall, Puzzle = Target_Puzzle, Ranking = Target_Ranking, Setting = Target_Setting, Tutorial = Target_SettingTutorial,
        WeekGoal = Target_SevenGoal, WeekReward = Target_SevenReward, SignIn = Target_SignIn, StarShow = Target_StarShow, VIP = Target_VIP, Wedding = Target_Wedding,
        Welfare = Target_Welfare, World = Target_World, StarShowMall = Target_StarShowMall, SpecialMall = Target_SpecialMall, LanternMall = Target_LanternMall,
        DanceGroupMall = Target_DancGroupMall, NewYearRoom = Target_LanternLobby, CostumeDecompose = Target_ClothDecompose, LWStar = Target_LwStar, Exchange = Target_Exchange,
        Baby = Target_ChildHome, CumuConsume = Target_CumulativeSpend, MagicClothWorkshop = Target_MagicWorkShop, RelationCircle = Target_RelationCircle, LoveFund = Target_LoveFund,
        MonthCard = Target_MonthCard, MusicList = Target_MusicList, ClothColouring = Target_ClothDyeing, StarLevel = Target_StarLevel, DrumOfLove = Target_DiamondLeague,
        /// <summary>
        /// Last alias, at 39; a member added after it without a number would count on to 40 and
        /// share Max's value.
        /// </summary>
        SelectionGame = Target_SelectionGame,
    }

    /// <summary>
    /// Fixed at 0 to 2, with NONE being the default value.
    /// </summary>
    public enum eQuestRoundType : byte
    {
        NONE = 0,
        NO_WAIT_TIME = 1,
        HAS_WAIT_TIME = 2,
    }
    
}
