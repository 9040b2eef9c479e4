/*
 * Declares the shared enumerations, and one small struct, that client code uses for server result
 * codes, guide step sequences, UI tab and filter choices, room kinds and bit flags. None of these
 * types has behavior; other code only stores and compares each value as a number. Most enums use
 * byte as the underlying type, so every member must fit in 0 to 255, while a few use ushort, int
 * or uint. A member with no explicit value is the previous value plus one, so inserting or
 * reordering a member renumbers every member after it.
 */
namespace LoveDance.Client.Common{

    /// <summary>
    /// Success is 0 and the seven failure codes take 1 through 7 in declaration order, so
    /// DiamondVoteError_InRankList is 7; a field of this type left at its default reads as Success.
    /// </summary>
    public enum DiamondVoteError : byte
    {
        Success,
        DiamondVoteError_Item,
        DiamondVoteError_Money,
        DiamondVoteError_NotFind,
        DiamondVoteError_Done,
        DiamondVoteError_Time,
        DiamondVoteError_Count,
        DiamondVoteError_InRankList,
    }
    /// <summary>
    /// Numbered by position from Success at 0 to DiamondChallengeError_RankLevel at 4.
    /// </summary>
    public enum DiamondChallengeError : byte
    {
        Success,
        DiamondChallengeError_TimeOut,
        DiamondChallengeError_LtCount,
        DiamondChallengeError_Round,
        DiamondChallengeError_RankLevel,
    }
    /// <summary>
    /// None is 0 and the default; Person, Dance and Vote take 1, 2 and 3.
    /// </summary>
    public enum DiamondRewardType : byte
    {
		None, //无此类型
		Person, //个人公会联赛
        Dance,	//公会
		Vote,	//公会投票
    }
    /// <summary>
    /// None is the zero default; the two Person periods take 1 and 2 and the two Dance periods take
    /// 3 and 4, so the current and previous period of one kind are adjacent values.
    /// </summary>
    public enum DiamondLeagueRankPeriod : byte
    {
        None,
        PersonCurrent,
        PersonPrev,
        DanceCurrent,
        DancePrev,
    }
    /// <summary>
    /// ELWStarEffectType_Max is 7, one past the last effect, so values 1 to 6 name real effects and
    /// a range check can test for a value below Max.
    /// </summary>
    public enum ELWStarEffectType : byte
    {
        ELWStarEffectType_None,
        ELWStarEffectType_AddCharm,
        ELWStarEffectType_SubCharm,
        ELWStarEffectType_AddExp,
        ELWStarEffectType_ThickLips,//厚嘴唇
        ELWStarEffectType_Bucktooth,//龅牙
        ELWStarEffectType_UglyPhoto,//丑照
        ELWStarEffectType_Max,
    }
    /// <summary>
    /// Numbered by position from Success at 0 to SAMELEVELLIMIT at 15; GlobalNotEnd is 12 and the
    /// three level limits take 13, 14 and 15.
    /// </summary>
    public enum ELWStarUsePrivilegeRes : byte
    {
        Success,
        TitleLvNotEnough,
        NotConfig, // 配置文件中没有找到
        NotTarget,	// 目标为空
        NotItem,	// 没有道具
        OverTimes, // 超过最大次数
        HasUse, // 该事件已经发生过
        Invalid, // 道具失效
        NotMB,			// 米币不足
        Offline,		// 对方离线
        BeUsedLimit,	// 目标被操作次数达到上限
		InPrivilege,	// 目标正在特技中无法使用此类型特权
		GlobalNotEnd,	// 全服事件没有结束无法再次使用
        //职场潜规则
		LOWLEVELLIMIT,	// 等级低无法使用
		HIGHLEVELLIMIT,	// 等级高无法使用
		SAMELEVELLIMIT,	// 等级相同无法使用
    }
    /// <summary>
    /// The join and view result enums for lottery and party share one layout: Success is 0 and the
    /// not-present code is 1, so NotExitLottery and NoExitParty are both 1. The end code is 3 in
    /// the join enums but 2 in the view enums.
    /// </summary>
    public enum ELWStarJoinLotteryRes : byte
    {
        Success,
        NotExitLottery,
        NotJoin,
        EndLottery,
        HasJoin,
    }
    public enum ELWStarJoinPartyRes : byte
    {
        Success,
        NoExitParty,
        NotJoin,
        EndParty,
        HasJoin,
    }
    public enum ELWStarViewLotteryRes : byte
    {
        Success,
        NotExitLottery,
        EndLottery,
    }
    public enum ELWStarViewPartyRes : byte
    {
        Success,
        NoExitParty,
        EndParty,
    }
    /// <summary>
    /// Success is 0 and the failure codes take 1 through 4, ending with CountNotEnough at 4.
    /// </summary>
    public enum ELWStarLaunchLotteryRes : byte
    {
        Success,
        NotStatisfied,	// 条件不满足
        NotConfig,		// 配置文件中没有找到
		MBNotEnough,	// 米币不足
		CountNotEnough, // 活动次数不足
    }
    /// <summary>
    /// None is the zero default and EventBook, the last member, is 4.
    /// </summary>
    public enum ELWStarMainTabType : byte
    {
        None,
        FrameOfHall,
        TitleCloth,
        PromotionExamination,
        EventBook
    }
    /// <summary>
    /// Values are written out from 0 to 7 and count upward; they are not bit masks. Friend_Black is
    /// 4, while Friend OR BlackList would give 3, which is Stranger, so a combined target has to be
    /// matched by its own value.
    /// </summary>
    public enum ELWStarConfigTargetType : byte
    {
        None = 0,
        Friend = 1,
        BlackList = 2,
        Stranger = 3,
        Friend_Black = 4,

        Friend_Stranger = 5,

        Black_Stranger = 6,

        Friend_Black_Stranger = 7,
    }
    /// <summary>
    /// None is 0; the privileges take 1 to 14 by position, from Scheming at 1 to Steps at 14.
    /// </summary>
    public enum ELWStarConfigPrivilegeType : byte
    {
        None,
        Scheming,
        Support,
        Paparazzi,
        Whitewash,
        Navy,
        HiddenRules,
        ForceOut,
        TipOff,
        WentOnErrands,
        Assistance,
        Party,
        LotteryDraw,
        Music,
        Steps,
    }
    public enum ELWStarLookPrivilegeRes : byte
    {
        Success,
        NoExistent,
        NoObjectType
    }
    /// <summary>
    /// Steps are numbered in the order shown, so each guide's steps form one contiguous range:
    /// Privilege steps 1 to 5, Promotion steps 6 to 14, TitleCloth steps 15 to 18 and Frame steps
    /// 19 and 20. Max is 21.
    /// </summary>
    public enum ELWStarGuideStep : byte
    {
        None,
        Privilege_Guide_Introduction,
        Privilege_Guide_PointBook,
        Privilege_Guide_PointMyEvent,
        Privilege_Guide_MyEventIntroduction,
        Privilege_Guide_PointPromote,
        Promotion_Guide_Introduction,
        Promotion_Guide_Introduction2,
        Promotion_Guide_PointEnter,
        Promotion_Guide_PointTitle,
        Promotion_Guide_PointDesciption,
        Promotion_Guide_PointCostItem,
        Promotion_Guide_PointChallengeBtn,
        Promotion_Guide_PointBackBtn,
        Promotion_Guide_PointTitleCloth,
        TitleCloth_Guide_Introduction,
        TitleCloth_Guide_PointRewardBtn,
        TitleCloth_Guide_PointClothArea,
        TitleCloth_Guide_PointFrameBtn,
        Frame_Guide_Introduction,
        Frame_Guide_EndIntroduction,
        Max
    }
    /// <summary>
    /// Friend, BlackList and Stranger take 1, 2 and 3, the same values as the like-named members of
    /// ELWStarConfigTargetType, so a numeric cast between the two enums maps these three onto each
    /// other.
    /// </summary>
    public enum ELWStarTargetType : byte
    {
        None = 0,
        Friend,
        BlackList,
        Stranger,
    }
    /// <summary>
    /// None is the zero default; EventBook is 1 and MyEvent is 2.
    /// </summary>
    public enum ELWStarEventBookTabType : byte
    {
        None,
        EventBook,
        MyEvent,
    }

    /// <summary>
    /// Success is 0 and Busing is 1.
    /// </summary>
    public enum ELWStarExamPlayerListRes : byte
    {
        Success,
        Busing,
    }
    public enum ELWStarDeleteEventRes : byte
    {
        Success,
        NoPrivilege,	// 没有该特权
        NoRoleId,		// 目标不存在
    }

    /// <summary>
    /// Max is 4, one past Single.
    /// </summary>
    public enum ELanternGuideBigStep : byte
    {
        None,
        Lobby,
        Mall,
        Single,
        Max
    }

    /// <summary>
    /// Values are explicit, so a stored 1 reads as EOpponentType_Player, 2 as EOpponentType_Npc and
    /// 0 as EOpponentType_None.
    /// </summary>
    public enum EDancerType : byte
    {
        EOpponentType_None = 0,
        EOpponentType_Player = 1,
        EOpponentType_Npc = 2,
    }

    /// <summary>
    /// Dialog steps and action steps share one numbered sequence: Dialog_MallGudie_4 is 4, the
    /// actions run from Mallguide_BackToLobby at 5 to MallGuide_Pay at 11, and Dialog_MallGudie_5
    /// and Dialog_MallGudie_6 close at 12 and 13.
    /// </summary>
    public enum EMallGuideStep : byte
    {
        None,
        Dialog_MallGudie_1, // 欢迎来到商城界面
        Dialog_MallGudie_2, // 商城界面的各种小功能已经解锁
        Dialog_MallGudie_3, // 商城界面的各个物品 目前适合你的物品
        Dialog_MallGudie_4,
        Mallguide_BackToLobby, // 返回大厅
        MallGuide_BackToWorld, // 点击返回世界按钮
        MallGuide_OpenMall, // 点击商城图标
        MallGuide_SelectItem, // 选择商铺
        MallGuide_Buy, //购买
        MallGuide_MallCart, // 购物车
        MallGuide_Pay, // 支付
        Dialog_MallGudie_5, // 购买成功
        Dialog_MallGudie_6,
    }
    /// <summary>
    /// Dialog and action steps alternate in one sequence from MiShuGuide_BackToWorld at 1 to
    /// Dialog_MiShuGuide_5 at 10; None stays at 0.
    /// </summary>
    public enum EMiShuGuideStep : byte
    {
        None, // 没有指引
        MiShuGuide_BackToWorld, // 返回世界
        Dialog_MiShuGuide_1,
        Dialog_MiShuGuide_2,
        MiShuGuide_OnClickMiShu, // 打开米薯
        MiShuGuide_DailyQuest, // 介绍日常任务
        Dialog_MiShuGuide_3,
        MiShuGuide_SideQuset, // 支线任务
        Dialog_MiShuGuide_4,
        MiShuGuide_PushFunction, // 推荐功能
        Dialog_MiShuGuide_5,
    }
    /// <summary>
    /// Unknown is the zero value, so an unset field of this type reads as Unknown; the room kinds
    /// run by position up to DiamondLeague at 13.
    /// </summary>
    public enum CreateRoomType : byte
    {
        Unknown,//无效值
        Normal,//普通房间
        ProcGuide,//新手引导副本
        Lantern,//花灯活动
        Ceremony,//公会成人仪式
        BigMama,//公会活动--跳舞教学
        Fairy,//公会活动--仙女观礼
        GroupAmuse, // 娱乐场所
        CatWalkBackStage,//喵步舞后台
        WeddingRoom,//公会婚礼
        AmuseRoom,//娱乐房间
        LWStarPVERoom,//职场pve房间
        StarMentor,//导师中心
        DiamondLeague,//钻石联赛房间
    }
    /// <summary>
    /// Both values are explicit: Passive is 0 and the default, and Active is 1.
    /// </summary>
    public enum EExpendable_type : byte
    {
        Passive = 0, //被动类型
        Active = 1,	 //主动类型
    }

    /// <summary>
    /// None is 0; the search locations run by position from Mall at 1 to ClothEffect at 13.
    /// </summary>
    public enum ESerchUIUseAddress : byte
    {
        None,	// 无意义
        Mall,	// 商城
        DanceMall, // 舞蹈商城
        StarShowMall, // 星秀商城
        LantaMall, // 花灯商城
        ItemBag, // 道具库
        ItemBagStore, // 道具库商店
        HandBook, // 图鉴
        StarShowItemBagPick, // 星秀道具库选取
        ClothDecompose, // 服装分解
        MysticalStore, // 神秘商店
        ChildBag, // 小孩装备库
        StarLevelBag, // 职场库搜索
        ClothEffect, // 衣服效果
    }

    // 仪式阶段
    public enum CeremonyState : byte
    {
        None,
        Prepare,
        Start,
    }
    //成人仪式实力玩家类型
    public enum CeremonyPlayerType : byte
    {
        None,
        Applicant, //报名玩家
        Rookie,    //预备官
    }
    // 成人仪式房间退出
    public enum ECeremonyRoomQuitTo : byte
    {
        QuitTo_World,
        QuitTo_LanternWorld,
        QuitTo_FriendFollow,
    }

    /// <summary>
    /// 如果在该列表添加数据，要注意其与ItemBgSearchView脚本中的UIWidgetContainer之间的关系
    /// </summary>
    public enum EItemSearchFilter
    {
        //在下面罗列出翻译写入到Localization.txt
        //搜索界面的分类，按钮目前有(全部、发型、上衣、裤子、鞋、道具、徽章、手饰、婚戒、其它、载具、挂件)
        ALL,		// 全部	返回所有道具
        /// <summary>
        /// No underlying type is given, so this enum is int; ALL is 0 and the filters count up to
        /// TATTOO at 13.
        /// </summary>
        HAIR,		// 发型	过滤所用非玩家发型道具
        JACKET,		// 上衣	过滤除服装以外的道具
        PANT,		// 裤子 过滤除裤子以外的道具
        SHOES,		// 鞋	过滤除鞋子以外的道具
        PROPS,		// 道具	过滤除Props_Interactive以外的道具
        BADGE,		// 徽章	过滤除身体挂件以外的道具    
        HANDWING,	// 手饰	过滤除手持翅膀以外的道具    
        WEDDINGRING,// 婚戒	过滤除婚戒以外的道具
        OTHER,		// 其他	过滤除以下三个分类可以处理的CT以外的道具
        VEHICLE,	// 载具	过滤载具道具
        WINGONLY,	// 翅膀	过滤背饰道具
        HANDONLY,	// 手饰	过滤手持道具
        TATTOO,		// 纹身	过滤纹身
        /// <summary>
        /// Max is 14, equal to the number of filters from ALL through TATTOO.
        /// </summary>
        Max
    }
    /// <summary>
    /// Numbered by position from None at 0 to Dialog_ItemBagGuide_2 at 6.
    /// </summary>
    public enum EItemBagGuideStep : byte
    {
        None,
        Dialog_ItemBagGuide_1, // 查看服装新手宝箱内容
        ItemBagGuide_CloseMall, // 关闭商城
        ItemBagGuide_Bag, // 箱子
        ItemBagGuide_Item,
        ItemBagGuide_SaveGroups,
        Dialog_ItemBagGuide_2,
    }
    /// <summary>
    /// Dialog and action steps share one sequence from None at 0 to Dialog_DanceStep_5 at 9;
    /// DanceStep_GuideDefine is 5 and DanceStep_GuideCreat is 6.
    /// </summary>
    public enum EHaveADanceStep : byte
    {
        None,
        Dialog_DanceStep_1,
        Dialog_DanceStep_2,
        DanceStep_GuideLobby,
        Dialog_DanceStep_3,
        DanceStep_GuideDefine, // 点击定制
        DanceStep_GuideCreat, // 点击制作
        Dialog_DanceStep_4,
        DanceStep_GuideStart, // 继续制作
        Dialog_DanceStep_5,
    }
    /// <summary>
    /// Success is 0, HasGain is 1 and LevelNotSuit is 2.
    /// </summary>
    public enum EGainMedalRes : byte
    {
        Success,
        HasGain,		// 已经获得徽章
        LevelNotSuit,	// 等级不满足
    }
    /// <summary>
    /// There is no None member; EStarShowFunType_Supporter is 0 and so is the default.
    /// </summary>
    public enum EStarShowFunType : byte
    {
        EStarShowFunType_Supporter, //支持者
        EStarShowFunType_Normal,    //普通明星
        EStarShowFunType_Super,	    //超级明星
    }
    public enum EStarShowDeleteIdolRes : byte
    {
        Success,
        NotFound, // not guanzhu
        NotEnoughMoney,	// no mibi
    }
    /// <summary>
    /// Success is 0 and the failure codes take 1 through 4, ending with NotFinished at 4.
    /// </summary>
    public enum EStarShowGetPopularityRewardsRes : byte
    {
        Success,
        NotSignUp, // not signed up
        NotFound, // not star
        Rewarded, // rewarded
        NotFinished, // not got too much popularity yet
    }
    /// <summary>
    /// The underlying type is ushort because the values reach 9003, beyond the byte limit of 255.
    /// Every value is explicit and they are not declared in ascending order, since RoomColor at
    /// 7004 comes before Title at 2004, so a member's number does not depend on where it sits.
    /// </summary>
    public enum EGeneID : ushort
    {
        // 获得经验增加Y%
        AddExpRate = 1001,
        // 获得经验增加Y点
        AddExp = 1002,
        // 获得钱币增加Y%
        AddMoneyRate = 1101,
        // 跳舞有几率增加X钱币
        AddMoney = 1102,
        AddSuper = 1201,
        // 获得Vip经验X
        AddVipExp = 1301,
        // 跳舞时亲密度增加X
        AddIntimacy = 1401,
        // 变身时间 增加Y%
        TransForm_Duration = 1501,
        // 变身次数  增加X次
        TransForm_Once = 1502,
        // 魔灯水晶增加Y%
        AddMagicLampCrytsal = 1601,
        // 增加公会贡献X
        AddDanceGroupContribution = 2101,
        // 增加星秀高薪X
        AddStarShowScore = 2201,

        // 改变房间背景颜色
        RoomColor = 7004,
        // 房间排名到顶部
        RoomTop = 7005,
        // 称号tittle
        Title = 2004,
        // 相框
        PictureFrame = 2005,
        // 厚嘴唇
        LWStarThickLips = 3001,
        // 龅牙
        LWStarBucktooth = 3002,
        // 丑照
        LWStarUglyPhoto = 3003,

        // 情侣状态生命值持续减少特效
        CoupleHurt = 9001,
        /// <summary>
        /// CoupleHurtEnd and CoupleRebegin follow CoupleHurt as 9002 and 9003.
        /// </summary>
        CoupleHurtEnd = 9002,
        CoupleRebegin = 9003,
    }
    /// <summary>
    /// The underlying type is int so that Begin can be -1, below All at 0; Max is 3, one past
    /// Double.
    /// </summary>
    public enum EHankbookVehicleType : int 
    {
        Begin = -1,
        All = 0,
        Single = 1,
        Double = 2,
        Max
    }
    /// <summary>
    /// Values start at 1, so the zero default of a field of this type names no member.
    /// </summary>
    public enum EPhotoFrameState : byte
    {
        eEmpty = 1,		// 空的可以照片的状态
        eLock = 2,		// 锁住的状态 需要经验
        eHasPhoto = 3	// 已上传照片的状态
    }

    // 照片墙控制状态
    public enum EPhotoWallCtrlState : byte
    {
        /// <summary>
        /// eEdle is 0 and therefore the default state.
        /// </summary>
        eEdle = 0,
        eInit = 1, // 初始化状态
        eLoadingWall = 2 // 照片墙加载状态
    }

    // 上传照片错误返回码
    public enum EPhotoWallError : byte
    {
        /// <summary>
        /// eNone at 0 is kept apart from eSuccess at 1, so a zero default is never read as success;
        /// the PhotoWall codes take 6 to 11.
        /// </summary>
        eNone = 0,
        eSuccess = 1,	// 请求成功
        eResultIsFalse = 2,	// 请求结果为失败
        eNoResults = 3,		// 请求的信息不存在
        eWWWError = 4,		// www 获取失败
        eWWWISNULL = 5,		// www 为null
        PhotoWall_PhotoIsLoading = 6, // 照片正在加载
        PhotoWall_ChangeStyleByOthers = 7,	// 被他人修改了样式
        PhotoWall_RequestUploadFailed = 8,	// 请求失败
        PhotoWall_TakePhotoFailed = 9,		// 截图失败
        PhotoWall_UploadPhotoFailed = 10,	// 上传照片失败
        PhotoWall_UploadPhotoSuccess = 11, // 上传照片成功
    }

    //查看照片墙权限
    public enum EPhotoWallLimit : byte
    {
        /// <summary>
        /// eFriend is 0, so a limit left at its default reads as eFriend.
        /// </summary>
        eFriend = 0, // 仅好友
        eSelf = 1,   // 仅自己
        eAll = 2	 // 所有人
    }

    // 照片墙类型 主要是自己的和正在观看别人的
    public enum EPhotoWallMode : byte
    {
        /// <summary>
        /// eSelf is 0 and the default; eOthers is 1.
        /// </summary>
        eSelf = 0,
        eOthers = 1
    }
    //--------------------	星秀
    // 表演的动作的类型可以执行AB两个动画
    public enum EStarShowActionUseType : byte
    {
        /// <summary>
        /// CommonUse is 0 and the default.
        /// </summary>
        CommonUse = 0,	    //无性别
        Male = 1, 	        //男性
        Female = 2,		    //女性
    }
    //--------------------公会喵步舞

    //领取奖励分为 上期奖励 和 本期奖励
    public enum CatWalkRewardTabType : byte
    {
        /// <summary>
        /// Current is 0 and the default, Season is 1.
        /// </summary>
        Current, //本期
        Season,  // 上期
    }

    //喵步舞 时间轴阶段，从配置中读取（预留，服务器配置为主）
    public enum CatWalkTimeStage : byte
    {
        /// <summary>
        /// MAX is 7, one past End at 6.
        /// </summary>
        None,
        SigningUp,			//报名阶段（服务器为明星报名阶段）
        BackstageNormal,	//台下阶段喵词表情投票阶段
        BackstageLock,		//台下阶段等待PK期
        PKing,				//PK期
        BackstagePhoto,		//台下阶段拍照PK成绩结算期
        End,				//End不参与时间轴检测；End状态不消失，继续领奖
        MAX
    }

    //公会仙女客户端需要转换到其他状态使用
    public enum DrawTimeType :byte
    {
        /// <summary>
        /// None is 0; CallFiveTimes is last at 3.
        /// </summary>
        None, 
        CallFree,		// 免费（可分享）
        CallOnce,		// 1次（可分享）
        CallFiveTimes,	// 5次
    }
		

    /// <summary>
    /// Numbered by position from RefuseStrangerChat at 0 to NetWorkType at 11; the semicolon after
    /// the closing brace is allowed by C# and has no effect.
    /// </summary>
    public enum DragSettingItems : byte
    {
        RefuseStrangerChat,
        RejectMessage,
        FixedCamera,
        EmptyScene,
        MoneyFirst,
        IntimateAsk,
        AcceptInviteRoom,
        ClothEffectControl,
        WorldMapEffect,
        WorldMapGyro,
        ShareLocation,//互相亲密度好友可见位置
        NetWorkType,//移动网络下载 
    };

	/// <summary>
	/// Only Locked is explicit at 0; UnlockedReceived is 1 and UnlockedNotReceived is 2.
	/// </summary>
	public enum ERewardStatus : byte
	{
		Locked = 0,
		UnlockedReceived,
		UnlockedNotReceived
	}




    /// <summary>
    /// OnlyWifi is 0 and the default.
    /// </summary>
    public enum AutoDownLoadNetWorkSetting : byte
    {
        OnlyWifi,
        AllNetWorkType,
    }

    /// <summary>
    /// None is 0; the four LWStar sources take 4 to 7, after Activity at 3.
    /// </summary>
    public enum EBuffSrcType : byte
    {
        None,
        Gene,//服装基因特效改变
        VIP,//Vip等级变化比如Vip降级，
        Activity,//开启的活动，比如赛博朋克 JustDance公会活动等,也包括后台配置的活动
        //一下标签为职场活动的状态
        LWStarMusic,//职场客户端音乐播放
        LWStarDance,//跳舞的时间轴阶段
        LWStarScheming,//职场阴谋
        LWStarTipOff,//职场流言
    }

    //皮肤状态
    public enum ChatSkinStatus : byte
    {
        /// <summary>
        /// Max is 4, one past Using.
        /// </summary>
        None, //无
        Locked, //锁定
        Unlocked, //解锁
        Using, //使用中
        Max
    }

    //发送请求的接受类型的标签
    public enum ChatRequestFlag : byte  //和服务器的国服(V21)保持一致
    {
        /// <summary>
        /// Each member other than None is one bit, so flags combine by bitwise OR into one byte and
        /// are tested by AND against the bit: VoiceChat | LargeEmotion gives 5, and 0 means no flag
        /// is set.
        /// </summary>
        None = 0,// 该字段有意义的bit mask
        VoiceChat = 1 << 0,
        AutoChat = 1 << 1,
        LargeEmotion = 1 << 2,     // 大表情
    }

    //接收类型的标签
    public enum ChatReceiveFlag : byte //和服务器的国服(V21)保持一致
    {
        /// <summary>
        /// The same bit layout holds here: VoiceChat is 1 and DanceGroupAnnouncement is 2, so both
        /// together give 3.
        /// </summary>
        None = 0,// 该字段有意义的bit mask
        VoiceChat = 1 << 0,	// 支持语音聊天的设备
        DanceGroupAnnouncement = 1 << 1,// 获取公会公告
    }

    //喵步舞助威 玩家收到回调情况
    public enum CatWalkPraiseRes : byte
    {
        /// <summary>
        /// Values are explicit from Scuess at 0 to CallDianzanCD at 7.
        /// </summary>
        Scuess = 0, //成功
        ServerError = 1, //服务器异常
        NotDanceGroup = 2, //没有公会
        NotFighting = 3,  //没有正在比赛的舞台
        NotDianzanCount = 4, //助威次数不足
        DianzanCD = 5, //正在助威cd时间
        NotCallDianzanCount = 6, //求助次数不足
        CallDianzanCD = 7, //正在求助cd时间
    }

    //喵步舞保存衣橱的情况
    public enum CatWalkSaveClothRes : byte
    {
        /// <summary>
        /// Values are explicit from Success at 0 to CountNotEnough at 4.
        /// </summary>
        Success = 0,  //表中为成功
        NotSignUp = 1,   //没有报名
        NotRightStage = 2,  //服装橱窗非报名阶段
        NotInRoom = 3,    //不在台下状态
        CountNotEnough = 4, //报名的明星列表无可选项
    }

    //聊天类型
    public enum ChatType : byte
    {
        /// <summary>
        /// Up is 0 and the default, Down is 1.
        /// </summary>
        Up = 0,
        Down = 1,
    }

    //公会活动显示列表
    public enum DanceGroupActivityType : byte //对应协议：公会活动时间数组
    {
        /// <summary>
        /// None is 0; Fire through CatWalk take 1 to 4.
        /// </summary>
        None, //无活动
        Fire,
        BigMama,
        Fairy,
        CatWalk,
    }
    /// <summary>
    /// Being a struct, an item is copied field by field on assignment; a default instance has
    /// m_nType None and both string fields null.
    /// </summary>
    public struct DanceGroupActivityItemInfo
    {
        public DanceGroupActivityType m_nType;
        public string m_StrTime;
        public string m_StrInfo;
    }

    //公会任务界面的选择界面显示层级
    public enum DanceGroupColor : byte
    {
        /// <summary>
        /// None is 0 and the default; Red, Green and Blue take 1 to 3.
        /// </summary>
        None,
        Red,
        Green,
        Blue,
    }
    //公会仙女排行类型
    public enum DanceGroupFairyRankType : byte
    {
        /// <summary>
        /// Max is 3, one past CurScore.
        /// </summary>
        None,
        LastScore,
        CurScore,
        Max,
    }
    //公会成员属性
    public enum DanceGroupProperty : byte
    {
        /// <summary>
        /// Founder is 0 and the default; SeniorMember is 1 and NewComer is 2.
        /// </summary>
        Founder,
        SeniorMember,
        NewComer
    }
    //公会搜索方式
    /// <summary>
    /// （公会ID 公会名称）
    /// </summary>
    public enum DanceGroupFindType : byte
    {
        /// <summary>
        /// None is 0 and the default; FindByID is 1 and FindByName is 2.
        /// </summary>
        None,
        FindByID,
        FindByName,
    }
    //公会大厅引导类型
    public enum DanceGroupHallGuideType : byte
    {
        /// <summary>
        /// None is 0; OpenHall is 1 and ClickListItem is 2.
        /// </summary>
        None,
        OpenHall, //打开公会大厅直播间
        ClickListItem, // 点击公会大厅中的小电视
    }
    //切换聊天皮肤返回结果
    public enum ChatChangeSkinRes : byte
    {
        //风格切换应答结果。0：成功；1：参数错误；2：尚未解锁；3：错误的通道类型
        Success, //0
        InvalidParam, //1
        LockedSkin,  //2
        MismatchedChannel, //3
    }
    //私聊返回结果
    public enum ChatPrivate2SelfRes : byte
    {
        /// <summary>
        /// Here None takes 0 and Success is 1, unlike most result enums in this namespace, where
        /// Success is 0.
        /// </summary>
        None, // 消息为空
        Success,// 成功
        PlayerNotExisted, // 玩家不存在
        ChatShield, //聊天拉黑
    }
    public enum EChatWindowState : byte
    {
        /// <summary>
        /// None is 0 and the default; the window sizes take 1 to 3.
        /// </summary>
        None,		// 空状态
        Button,		// 只有按钮
        SmallChat,	// 小聊天窗口
        BigChat,	// 大聊天窗口
    }

    public enum CheckResLoadingType : byte
    {
        /// <summary>
        /// None is 0; CheckConfig is 1 and DownloadConfig is 2.
        /// </summary>
        None,
        CheckConfig,
        DownloadConfig,
    }

    #region 聚宝盆
    public enum CatParticle : byte
    {
        /// <summary>
        /// Max is 6, one past SpecialSlipPs.
        /// </summary>
        Jinquan_OncePs,
        Jinquan_FivePs,
        BindMB_OncePs,
        BindMB_FivePs,
        SpecialGiftPs,
        SpecialSlipPs,
        Max,
    }
    //特定物品类型
    public enum CatTreasureType : byte
    {
        /// <summary>
        /// None is 0; MoneyTreasure is 1 and BindMBTreasure is 2.
        /// </summary>
        None,
        MoneyTreasure,
        BindMBTreasure,
    }
    public enum CatTreasureAni : byte
    {
        /// <summary>
        /// Only the first member is explicit; the rest count up to JinBiFly at 8, and End is 9.
        /// </summary>
        RockJinquanOnce = 0,                //摇一次金铨物品动画
        RockJinquanFive,                    //摇五次金铨动画
        JinquanSwitch,                      //金铨散开动画
        RockBindMBOnce,                     //摇1次米贝物品动画
        RockBindMBFive,                     //摇5次米贝物品动画
        BindMbSwitch,                       //米贝散开动画
        RotarySwitch,                       //转盘缩小动画
        SpecialReward,                      //特殊物品动画
        JinBiFly,                           //金币飞屏幕效果动画
        End,
    }
    #endregion

    #region 聊天
    //通道类型的标签
    public enum ChatChannel : byte
    {
        /// <summary>
        /// Max is 8, equal to the number of channels from None at 0 through Admin at 7.
        /// </summary>
        None = 0,//　注意这个值在UI布局中于填充内容中的值对应。
        Private = 1,// 私聊
        Current = 2,// 当前位置
        Global = 3,// 全局
        World = 4,//　世界
        DanceGroup = 5,//　公会
        System = 6,//　系统
        Admin = 7,//　管理员
        Max = 8,//
    }

    //跳舞消息
    public enum ChatDanceType : byte
    {
        /// <summary>
        /// Values are explicit from Default at 0 to Activity at 2.
        /// </summary>
        Default = 0,//默认从上往下走的，区分公会公告 和 活动消息
        Announcement = 1,//公告消息
        Activity = 2,//活动消息
    }
    #endregion
    #region 跑马灯类型
    public enum EHorseRaceType : byte
    {
        /// <summary>
        /// Values are explicit from Default at 0 to DiamondLeague at 17; the semicolon after the
        /// closing brace has no effect.
        /// </summary>
        Default = 0, //默认值
        BigMa = 1, //大妈
        Fairy = 2, //仙女
        TShow = 3, //T台
        Magic = 4, //魔术
        TreasureBox = 5, //宝箱
        Puzzle = 6, //迷宫
        MagicArray = 7, //魔阵
        VIP = 8, //VIP拉霸
        GM = 9, //GM
        Confession = 10, //表白道具
        ShoutWheat = 11, //喊麦抽奖
        LuckFilp = 12, //翻牌
        LWStar = 13, //实力舞台
        StarShow = 14,//星秀
        RedPacket = 15,//红包
        HighWarning = 16,//高危道具
        DiamondLeague = 17, //钻石联赛
    };
    #endregion
    public enum EInteractPlayerUIStatus : byte
    {
        /// <summary>
        /// None is 0, Photo is 1 and Busyness is 2.
        /// </summary>
        None,
        Photo,
        Busyness,
    }
    public enum ClothAttrViewType : byte
    {
        /// <summary>
        /// None is 0; NewEffect_Dis is last at 4.
        /// </summary>
        None,
        StoneInfo,
        OldEffect,
        NewEffect,
        NewEffect_Dis
    }

    public enum ClothAttrValueLevel : byte
    {
        /// <summary>
        /// Grades rise with their value from F at 0 to SSS at 8, so numeric comparison orders them;
        /// for example S at 6 is greater than A at 5.
        /// </summary>
        F = 0,
        E = 1,
        D = 2,
        C = 3,
        B = 4,
        A = 5,
        S = 6,
        SS = 7,
        SSS = 8,
    }
    public enum EClothEffectTranformError : byte
    {
        /// <summary>
        /// Values are explicit from ClothEffectTranformError_Scuess at 0 to
        /// ClothEffectTranformError_InRoom at 7.
        /// </summary>
        ClothEffectTranformError_Scuess = 0,//变身成功
        ClothEffectTranformError_NotHaveTransformID = 1,//变身衣服没有定义的变身ID
        ClothEffectTranformError_SameTranformID = 2,//同时穿的时候，变身衣服有相同定义的变身ID
        ClothEffectTranformError_NotTranform = 3,//不是变身衣服
        ClothEffectTranformError_ConfigNotExist = 4,//变身配置不存在
        ClothEffectTranformError_SameTransformTitle = 5,//同时穿的时候，变身衣服有相同定义头衔；
        ClothEffectTranformError_NoPower = 6,//没有衣服变身所需的功能权限
        ClothEffectTranformError_InRoom = 7,//服装在房间中，在房间中不能变身
    }
    public enum ClothEffectDyeError : byte
    {
        /// <summary>
        /// Values are explicit from ClothEffectDyeError_Success at 0 to
        /// ClothEffectDyeError_EffectNotExist at 4.
        /// </summary>
        ClothEffectDyeError_Success = 0,//染色效果加成成功
        ClothEffectDyeError_CantEffectDye = 1,//物品类型不可染色效果附加
        ClothEffectDyeError_NotFindMatItem = 2,//不是染色效果附加物
        ClothEffectDyeError_MatNotEnough = 3,//材料不足
        ClothEffectDyeError_EffectNotExist = 4,//染色效果不存在
    }

    public enum EClothEffectPower : byte
    {
        /// <summary>
        /// After None at 0 come four groups of five in the same order, Transform, CreateRoom,
        /// AmusmentRoom, UseTitle, Horn: plain 1 to 5, Fire 6 to 10, YunJing 11 to 15 and XiangSu
        /// 16 to 20. A grouped member is its plain counterpart plus 5 per group, for example
        /// FireHorn 10 is Horn 5 plus 5, and XiangSuUseTitle 19 is UseTitle 4 plus 15.
        /// </summary>
        None = 0,
        Transform = 1,
        CreateRoom = 2,
        AmusmentRoom = 3,
        UseTitle = 4,
        Horn = 5,
        FireTransform = 6,
        FireCreateRoom = 7,
        FireAmusmentRoom = 8,
        FireUseTitle = 9,
        FireHorn = 10,
        YunJingTransform = 11,
        YunJingCreateRoom = 12,
        YunJingAmusmentRoom = 13,
        YunJingUseTitle = 14,
        YunJingHorn = 15,
        XiangSuTransform = 16,
        XiangSuCreateRoom = 17,
        XiangSuAmusmentRoom = 18,
        XiangSuUseTitle = 19,
        XiangSuHorn = 20
    }
    public enum ClothEffectSevenColorType : byte
    {
        /// <summary>
        /// Begin at 0 is not a color; Red through Purple take 1 to 7.
        /// </summary>
        Begin = 0,
        Red = 1,
        Orange = 2,
        Yellow = 3,
        Green = 4,
        Cyanogen = 5,
        Blue = 6,
        Purple = 7,
    }

    /// <summary>
    /// The underlying type is int; Max is 8, one past LWstar.
    /// </summary>
    public enum EBusinessCardConditionType : int
    {
        None = 0,
        Exchange, //兑换
        ExchangMore, //多个兑换
        HasItemMore, //多个道具
        HasItem, //单个道具
        Quest, //任务
        StarShow, //明星
        LWstar, //职场 
        Max
    }

    /// <summary>
    /// The underlying type is int; Max is 4, one past Decoration.
    /// </summary>
    public enum EBusinessCardType : int
    {
        None = 0,
        Background, // 背景
        Effect, //效果
        Decoration, //装饰
        Max
    }

    /// <summary>
    /// Values are explicit from EClothDecomposeError_Scuess at 0 to EClothDecomposeError_EventOver
    /// at 8.
    /// </summary>
    public enum EClothDecomposeError : int
    {
        EClothDecomposeError_Scuess = 0,
        EClothDecomposeError_NotCloth = 1,
        EClothDecomposeError_NoCloth = 2,
        EClothDecomposeError_DefaultCloth = 3,
        EClothDecomposeError_Dress = 4,
        EClothDecomposeError_DurationCloth = 5,
        EClothDecomposeError_WeddingRing = 6,
        EClothDecomposeError_NoDecompse = 7,
        EClothDecomposeError_EventOver = 8,
    }
    /// <summary>
    /// Values are explicit from EMysticalStoreError_Success at 0 to EMysticalStoreError_EventOver
    /// at 10.
    /// </summary>
    public enum EMysticalStoreError : int
    {
        EMysticalStoreError_Success = 0,
        EMysticalStoreError_PlayerOffline = 1,
        EMysticalStoreError_ConfigError = 2,
        EMysticalStoreError_NotIndex = 3,
        EMysticalStoreError_NotConfig = 4,
        EMysticalStoreError_NotExchangeCount = 5,
        EMysticalStoreError_HasExchange = 6,
        EMysticalStoreError_NotEnoughDebris = 7,
        EMysticalStoreError_NotEnoughMoney = 8,
        EMysticalStoreError_NotEnoughCount = 9,
        EMysticalStoreError_EventOver = 10,
    }

    /// <summary>
    /// Success is 0 and Fail is 1.
    /// </summary>
    public enum EPromoteRes : byte
    {
        Success,
        Fail
    }

    /// <summary>
    /// Only Busyness is given a value, 1, which matches its position; the members after it count up
    /// to OtherNotInRoom at 8.
    /// </summary>
    public enum EChooseInteractActionRes : byte
    {
        Success,
        Busyness =1, //正在互动
        OtherBusyness, //对方忙碌
        NotActionID, //特效ID错误
        NotItem, //没有道具
        LackItem, //道具不足
        Offline, //对方离线
        NotInRoom,//自己不在房间中
        OtherNotInRoom, //对方不在房间中
    }
    /// <summary>
    /// Success is 0; the failure codes run up to BagFull at 5.
    /// </summary>
    public enum EExchangeRes : byte
    {
        Success,
        NoneIndex, //没有此配置
        LevelNotSuit, //等级不足
        HasExchange, //已经兑换
        ItemNotEnough, //道具不足
        BagFull,    //背包已满
    }

    /// <summary>
    /// CHANGECONSTELLATION_SUCCESS is 0; the three failures take 1 to 3.
    /// </summary>
    public enum ChangeConstellationResult : byte
    {
        CHANGECONSTELLATION_SUCCESS,
        CHANGECONSTELLATION_INVALID_BIRTHDAY,
        CHANGECONSTELLATION_IS_SAME,
        CHANGECONSTELLATION_CANNOT_CHANGE,
    }
    /// <summary>
    /// CHANGEROLENAME_SUCCESS is 0 and CHANGEROLENAME_CD is last at 3.
    /// </summary>
    public enum ChangeRoleNameResult : byte
    {
        CHANGEROLENAME_SUCCESS,
        CHANGEROLENAME_INVADROLENAME,
        CHANGEROLENAME_DUPILICATED,
        CHANGEROLENAME_CD,
    }

    /// <summary>
    /// Loop is 0 and the default.
    /// </summary>
    public enum ChildAnimationMode : byte
    {
        Loop,
        RandomOnce,
        QueueOnce,
    }
    /// <summary>
    /// Max is 6, one past Props.
    /// </summary>
    public enum ChildBagFilter : byte
    {
        All,
        Hair,
        Face,
        Cloths,
        Other,
        Props,
        Max,
    }
    /// <summary>
    /// None is declared as an alias of NotDo, so both names share 0 and a default value matches
    /// either name.
    /// </summary>
    public enum ChildExploreState : byte
    {
        NotDo,
        Doing,
        Complete,
        None = NotDo,
    }
    /// <summary>
    /// None is 0; Props is last at 10.
    /// </summary>
    public enum ChildGoodsType : byte
    {
        None,
        All,
        New,
        Hot,
        Discount,
        Deduction,
        Hair,
        Face,
        Cloths,
        Other,
        Props,
    }
    /// <summary>
    /// TypeMax is 6, one past ItemType_RightHand.
    /// </summary>
    public enum ChildItemType : byte
    {
        ItemType_None,
        ItemType_Hair,
        ItemType_Face,
        ItemType_Suit,
        ItemType_Skin,
        ItemType_RightHand,
        TypeMax,
    }
    /// <summary>
    /// None is 0; Low, Normal and Excited take 1 to 3.
    /// </summary>
    public enum ChildMoodLevel : byte
    {
        None,
        Low,
        Normal,
        Excited,
    }
    /// <summary>
    /// MountTypeOn is 0 and the default.
    /// </summary>
    public enum ChildMountHorseType : byte
    {
        MountTypeOn,
        MountTypeOff,
    }
    /// <summary>
    /// BringOut is 0 and the default.
    /// </summary>
    public enum ChildOutType : byte
    {
        BringOut,
        Break,
    }
    /// <summary>
    /// None is 0; RequestChild is 1 and WaitChild is 2.
    /// </summary>
    public enum ChildPorpsType : byte
    {
        None,
        RequestChild,
        WaitChild,
    }
    /// <summary>
    /// Normal is 0, Amusement 1, Dance 2, UseProps 3 and UseRoomProps 4; A and None are aliases of
    /// Amusement and Normal.
    /// </summary>
    public enum ChildStageState : byte
    {
        Normal,
        Amusement,
        Dance,
        UseProps,
        UseRoomProps,
        A = Amusement,
        None = Normal,
        /// <summary>
        /// UIShowNull has no value of its own, so it takes the member before it, None at 0, plus
        /// one: 1, the same value as Amusement and A.
        /// </summary>
        UIShowNull,
    }
    /// <summary>
    /// None is 0; the states run by position to Wave at 12.
    /// </summary>
    public enum ChildStateType : byte
    {
        None,
        Stand,
        Play,
        Run,
        Win,
        Lose,
        Touch,
        Hold,
        Idle,
        Bend,
        HandsUp,
        Jump,
        Wave,
    }
    /// <summary>
    /// None is 0; CreatNewChild is last at 5.
    /// </summary>
    public enum ChildSynType : byte
    {
        None,
        ChangeCloth,
        BringOut,
        ChangeName,
        ChangeTitle,
        CreatNewChild,
    }

    /// <summary>
    /// None is 0; CanNotReceive is last at 3.
    /// </summary>
    public enum CommonRingReceiveState : byte
    {
        None,
        HasReceive,
        CanReceive,
        CanNotReceive,
    }
    /// <summary>
    /// CollisionSuccess is 0; the failures take 1 to 3.
    /// </summary>
    public enum ConllisionRes : byte
    {
        CollisionSuccess,
        CollisionNotRoom,
        ConllisionNotInSameRoom,
        ConllisionInCollisonCD,
    }
    /// <summary>
    /// None is 0, Lv1 to Lv5 take 1 to 5, and LvMax is 6.
    /// </summary>
    public enum ContinuousBeatBonus : byte
    {
        None,
        Lv1,
        Lv2,
        Lv3,
        Lv4,
        Lv5,
        LvMax,
    }

    /// <summary>
    /// Success is 0, HasDone is 1 and LWStarNotOpen is 2.
    /// </summary>
    public enum DoCallResult : byte
    {
        Success,
        HasDone,
        LWStarNotOpen,
    }
    /// <summary>
    /// Head is 0 and the default.
    /// </summary>
    public enum DownLoadOrderType : byte
    {
        Head,
        AfterRunning,
    }
    /// <summary>
    /// ClothDyeError_Success is 0; ClothDyeError_Place is last at 4.
    /// </summary>
    public enum DyeingError : byte
    {
        ClothDyeError_Success,
        ClothDyeError_CantDye,
        ClothDyeError_NoFindItem,
        ClothDyeError_MatNotEnough,
        ClothDyeError_Place,
    }

    /// <summary>
    /// None is 0; the conditions take 1 to 14, and Max is 15.
    /// </summary>
    public enum EActivenessCondition : byte
    {
        None,
        CheckIn,
        Quest,
        Stage,
        DiffModeMusic,
        MatchMusic,
        RewardVip,
        Share,
        Magic,
        StarShowSendGift,
        StarShowGetAnnouncement,
        DanceGroupActive,
        CatTreasure,
        StarShowHelpFriend,
        LantrenSendPower,
        Max,
    }
    /// <summary>
    /// None is 0; ExtraTexture is last at 4.
    /// </summary>
    public enum EBuffIconType : byte
    {
        None,
        Sprite,
        IconTexture,
        ItemIcon,
        ExtraTexture,
    }
    /// <summary>
    /// Ok is 0, Unlock is 1 and Config is 2.
    /// </summary>
    public enum EBusinessCardEquipRes : byte
    {
        Ok,
        Unlock,
        Config,
    }
    /// <summary>
    /// Config and Unlock trade places compared with EBusinessCardEquipRes: here Config is 1 and
    /// Unlock is 2, so the same name carries a different number in each enum.
    /// </summary>
    public enum EBusinessCardUnlockRes : byte
    {
        Ok,
        Config,
        Unlock,
        Item,
        Error,
    }

    /// <summary>
    /// Every member is implicit, running by position from EDungeonError_Sucess at 0 to
    /// EDungeonError_ShopConfigError at 44; for example EDungeonError_InRoom is 20 and
    /// EDungeonError_NotVip is 39.
    /// </summary>
    public enum EDungeonError : byte
    {
        EDungeonError_Sucess,
        EDungeonError_StarConfigErr,
        EDungeonError_RewardHaved,
        EDungeonError_StarNotEnough,
        EDungeonError_DustConfigErr,
        EDungeonError_DustNotEnough,
        EDungeonError_NotFindDungeonID,
        EDungeonError_NotFindParcloseID,
        EDungeonError_PlayerNotOnLine,
        EDungeonError_NotFriend,
        EDungeonError_BuyCrystalConfigErr,
        EDungeonError_CrystalConfigErr,
        EDungeonError_CrystalIsFull,
        EDungeonError_MoneyNotEnough,
        EDungeonError_ParcloseNotActived,
        EDungeonError_ParcloseHasActived,
        EDungeonError_ParcloseNotCanSkip,
        EDungeonError_ItemNotEnough,
        EDungeonError_DungeonPNULL,
        EDungeonError_DungeonCreateNew,
        EDungeonError_InRoom,
        EDungeonError_InCoupleRoom,
        EDungeonError_InPhoteRoom,
        EDungeonError_InAmuseRoom,
        EDungeonError_FriendRefuse,
        EDungeonError_FriendNotOnLine,
        EDungeonError_NotFindStoryConfig,
        EDungeonError_CrystalNotEnough,
        EDungeonError_InviteFriendTimeOut,
        EDungeonError_StageNotFind,
        EDungeonError_BuyCrystalMuch,
        EDungeonError_DebrisConfigErr,
        EDungeonError_DebrisCountNot,
        EDungeonError_InviteFriendCountNot,
        EDungeonError_FriendHasInvited,
        EDungeonError_FriendHasGiveVit,
        EDungeonError_NotVitGet,
        EDungeonError_NotHave3Star,
        EDungeonError_NotQuickFinishNum,
        EDungeonError_NotVip,
        EDungeonError_InCeremonyRoom,
        EDungeonError_TodayGetVitMax,
        EDungeonError_ParCloseNotPassed,
        EDungeonError_RoomNull,
        EDungeonError_ShopConfigError,
    }

    /// <summary>
    /// Suc is 0; InReadyState is last at 5.
    /// </summary>
    public enum EJoinDanceRoomTeamRes : byte
    {
        Suc,
        NotInRoom,
        InvailColorTeam,
        NotChange,
        NotDancer,
        InReadyState,
    }
    /// <summary>
    /// None is 0; TShowPVPMultipleAvator is last at 4.
    /// </summary>
    public enum ELWStarChallengeType : byte
    {
        None,
        DancePVE,
        DancePVEAvator,
        TShowPVPOnceAvator,
        TShowPVPMultipleAvator,
    }
    /// <summary>
    /// Values start at 1, so 0 names no member, and they count up one by one rather than as single
    /// bits: ETF_MISS is 4 and ETF_PREFECT is 5.
    /// </summary>
    public enum ELanternTargetFlag : byte
    {
        ETF_TOTALMARK = 1,
        ETF_GRADE,
        ETF_COMBOCOUNT,
        ETF_MISS,
        ETF_PREFECT,
    }
    /// <summary>
    /// LANTERN_VIT_NONE is 0; ACCEPT is 1 and SEND is 2.
    /// </summary>
    public enum ELanternVitType : byte
    {
        LANTERN_VIT_NONE,
        LANTERN_VIT_ACCEPT,
        LANTERN_VIT_SEND,
    }
    /// <summary>
    /// The underlying type is int; Success is 0 and Busyness is last at 5.
    /// </summary>
    public enum ERoomInteractionStartRes : int
    {
        Success,
        NotPlayer,
        NotInteract,
        ItemError,
        NotInRoom,
        Busyness,
    }
    /// <summary>
    /// Dance is 0 and the default; All is last at 7.
    /// </summary>
    public enum EScoreType : byte
    {
        Dance,
        Cloth,
        StarLevelPercent,
        StarLevelAdd,
        StarFriendAssist,
        BuffIdol,
        Beat,
        All,
    }
    /// <summary>
    /// None is declared last and is 3, so the zero default of this type is Praised, not None.
    /// </summary>
    public enum EStarShowInteractionType : byte
    {
        Praised,
        Flowers,
        Touch,
        None,
    }
    /// <summary>
    /// The underlying type is uint; SignUp, CheckInfo and PlayIdol are the single bits 1024, 2048
    /// and 4096, and Max at 4097 is PlayIdol plus one, so it is greater than every step.
    /// </summary>
    public enum EStarShowSignUpGuideBigStep : uint
    {
        None = 0,
        SignUp = 1024,
        CheckInfo = 2048,
        PlayIdol = 4096,
        Max = 4097,
    }
}
