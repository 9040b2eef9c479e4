namespace LoveDance.Client.Logic.Reward
{
    /// <summary>
    /// Values are explicit and continuous from 0 to 54. A new window type should take 55 so that no
    /// existing number changes.
    /// </summary>
    public enum RewardWndType : byte
    {
        None = 0,
        OnlineTime_NotYetGet =  1,      //在线时间未领取奖励
        OnlineTime_AlreadyGet = 2,      //在线时间已领取奖励
        HourlyBasis = 3,                //按小时领取
        LevelUp = 4,                    //角色升级奖励
        FirstRecharge = 5,              //首充
        SignInPackage = 6,              //签到礼包
        AccumulateSignReward = 7,       //累计签到奖励
        OpenBox = 8,                    //领取奖励（开宝箱)
        OpenPackage = 9,                //开礼包
        VIPLevelUp = 10,                //VIP奖励
        VIPDailyReward = 11,            //VIP每日奖励
        RoomEndReward = 12,             //房间结束奖励
        FestivalFreeGift = 13,          //节日大礼
        FestivalWish = 14,              //节日祝福
        BlessReward = 15,               //祝福奖励
        LuckDraw = 16,                  //2016转盘
        PuzzleInfo = 17,                //拼图信息
        PuzzleReward = 18,              //拼图奖励
        SecurityQuiz = 19,              //安全测问
        FresherReward = 20,             //新手入门引导奖励
        DredgeMonthCardReward = 21,     //开通月卡奖励
        RenewMonthCardReward = 22,      //续费月卡奖励----
        GetMonthCardReward = 23,        //领取月卡奖励
        OpenGrowMonthCardReward = 24,   //开通成长月卡奖励
        GetGrowMonthCardReward = 25,    //领取成长月卡奖励
        OpenGiftPackReward = 26,        //开特惠礼包奖励
        UCVIPReward = 27,               //UCVIP奖励
        Recompenstate = 28,             //回归玩家补偿
        DanceGroupActivityReward = 29,  //帮会活动1-5奖励
        DanceGroupActivityRewardGain = 30,  //帮会活动6-9奖励
        DanceGroupActivityRewardFirstLogin = 31,  //帮会活动首次登录发奖
        LanternStarReward = 32,         //解锁灯阶奖励
        LanternStarRewardGained = 33,   //灯阶奖励已领取
        LanternStarDustReward = 34,     //灯阶尘埃奖励
        LanternEndStageReward = 35,     //FireDance流程结束奖励
        WeddingGiftReward = 36,         //情侣礼品包奖励
        ShareReward = 37,               //Share到facebook的奖励
        /// <summary>
        /// OpenMutipleBox (38) and SMOpenBox (51) have the same description but are different
        /// window types.
        /// </summary>
        OpenMutipleBox = 38,            //界面不一样的多倍奖励开宝箱
        OpenMutiplePackage = 39,        //界面不一样的多倍奖励开礼包
        ActivenessRewardDetail = 40,    //活跃度奖励详情
        ActivenessReceiveReward = 41,   //活跃度领取奖励
        FairyLastReward=42,//美人计通关奖励
        CatWalkReward=43,//猫步赛奖励
        StarShowLevelUpSuc = 44, // 明星培养计划升级成功
        StarShowAnnReward = 45, // 明星综艺奖励
        VisitorReward = 46, // 部分用户重新授权奖励
        StarShowPopularityReward = 47, // 明星人气值奖励
        RechargeRebate = 48, // 二感限定一周回馈礼包获得奖励
        NewGuideReward = 49,  // 新手送道具奖励
        ClothDecomposeSurprise = 50,//分解惊喜包奖励
        SMOpenBox = 51,            //界面不一样的多倍奖励开宝箱
        ChildExplore = 52,//儿童探险奖励界面
        ClothDyeing=53,//时装染色奖励界面
        DiamondLeague = 54,//钻石联赛奖励界面
    }

    /// <summary>
    /// None = 0 means the reward source is not set.
    /// </summary>
    public enum GetRewardFrom : byte
    {
        None = 0,
        StudioReward = 1,
        FresherReward = 2,   //新手引导奖励
        FresherQuest = 3,   //新手引导任务奖励
        VipReplacement = 4,     //补偿vip补发奖励协议
        LevelUpReward = 5,      //等级升级奖励
        MissionReward = 6,      //亲朋好友的任务奖励
        BigMamaReward = 7,      //大妈驾到奖励
        OneYuanItems = 8,  //一元集赞道具
        Mail = 9, //邮件道具
    }
}
