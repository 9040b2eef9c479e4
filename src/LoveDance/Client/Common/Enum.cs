namespace LoveDance.Client.Common
{
    /// <summary>
    /// Zero is reserved for "not applicable" and one for an unrecognized device; the later members
    /// carry no explicit value and continue from Old as 3, 4 and 5.
    /// </summary>
    public enum AdaptionPhoneType
    {
        IP_Not = 0,
        IP_Unknown = 1,
        IP_Old = 2,
        IP_XOrXs,
        IP_XR,
        IP_XsMax
    }

    /// <summary>
    /// 代表了舞台NPC的不同动画 
    /// 目前同一时间只存在一个实例
    /// </summary>
    public enum AmuseActionState : byte
    {
        /// <summary>
        /// Normal must stay at zero so a default-initialized field means the plain animation.
        /// </summary>
        Normal = 0,
        Create,
        Open
    }

    /// <summary>
    /// 临时对象, 离开marry结束
    /// 恋人, 离开主体结束
    /// 情侣, 离开情侣自己结束
    /// </summary>
    public enum AmusePartnerType : byte
    {
        /// <summary>
        /// Zero means no partner, which is also what a zeroed field reads as.
        /// </summary>
        None = 0,
        Lover,
        Couple,
    }

    /// <summary>
    /// 游乐园客户端的动作
    /// </summary>
    public enum AmusementActionType : byte
    {
        /// <summary>
        /// Members after None are numbered implicitly, so inserting one in the middle renumbers
        /// every action after it.
        /// </summary>
        None = 0,
        UseDevice,       //选择设备
        LeaveDevice,     //离开设备
        InviteDevice,    //邀请别人上设备
        RequestDevice,   //请求设备
        ResponseDevice,  //回应设备请求
        Pose,            //选择动作
        StopPose,        //终止动作
        AA_USE_ITEM = UseDevice,
        AA_STOP_ITEM = LeaveDevice,
        AA_POSE = Pose,
        AA_STOP_POSE = StopPose,
    }

    public enum AmusementEvent : byte
    {
        None = 0,
        /// <summary>
        /// Values are explicit, so members can be reordered without changing what is sent or
        /// stored.
        /// </summary>
        MerryGoRound = 1,
        ExtraExp = 2,
        PushSwing = 3,
        UnderseaBoat = 4,
        MiniTrain = 5,
        PendulumRide = 6,
        SwingCarousel = 7,
        ChaBei = 8,
        MOVE_ELEVATOR_DOWN = 9,
        MOVE_ELEVATOR_UP = 10,
        SKIP_JUMP = 11,
        AIR_TURBINE = 12,
        MERRY_GO_ROUND = MerryGoRound,
        PUSH_SWING = PushSwing,
        UNDERSEA_BOAT = UnderseaBoat,
        SwingSeat = PushSwing,
        Ferris = 13,
        BullRide = 14,
        FreeFall = 15,
    }

    /// <summary>
    /// 游乐园交互行为 -- 两个玩家同时进行
    /// </summary>
    public enum AmusementInteractActionType : byte
    {
        None = 0,
        Intimate = 1,
        Friend = 2,
        Funny = 3,
        Recommend = 4,
        /// <summary>
        /// Unlike the other members, this one is matched against a server-side identifier.
        /// </summary>
        Child = 5 //使用服务器ID
    }

    public enum AmusementQuitType : byte
    {
        /// <summary>
        /// Values are explicit; keep them stable because they describe why a player left a device.
        /// </summary>
        Active = 0,      //主动离开设备
        HostKick = 1,    //房主踢出设备
        Destroy = 2,     //设备被毁
        Logout = 3,      //角色退出
        DestoryByHost = 4,   //你所在人主体的设备被毁
        FriendFollow = 5,    //玩家跟随了情侣
    }

    public enum AniMoveState : byte
    {
        Stand = 0,
        Move = 1,
        STAND = Stand,
        RUN = Move,
        ANIMOVE_STATE_NORMAL = Stand,
    }

    public enum AnimationType : byte
    {
        /// <summary>
        /// Zero means no animation, so a zeroed value never picks a style.
        /// </summary>
        None = 0,
        /** 默认类型，替换。 */
        Default = 1,
        /** 闪烁，在一段时间内闪烁。 */
        Shining = 2,
        /** 变化，到一段时间后替换为另外一张图 */
        Transform = 3,
    }

    public enum AssetBundleType : byte
    {
        /// <summary>
        /// Values index bundle categories in order; Max follows the last real type as 11 and can
        /// serve as a count or array size.
        /// </summary>
        Texture = 0,
        Sound = 1,
        Pre = 2,
        Material = 3,
        Animation = 4,
        Shd = 5,
        Model = 6,
        Scene = 7,
        Script = 8,
        ScriptDLL = 9,
        Asset = 10,
        /// <summary>
        /// Add new types before Max so it keeps counting all of them.
        /// </summary>
        Max,
    }

    /// <summary>
    /// HasRelease is implicitly 4, one past Finish.
    /// </summary>
    public enum AssetState : byte
    {
        /** 等待加载 */
        Waitting = 0,
        /** 下载中 */
        DownLoading = 1,
        /** 释放中 */
        LocalLoading = 2,
        /** 下载完成 */
        Finish = 3,
        /** 被释放掉 */
        HasRelease,
    }

    public enum AuthorityType : byte
    {
        /// <summary>
        /// Members after the first are implicitly numbered 1 through 8; inserting one shifts every
        /// later permission.
        /// </summary>
        None = 0,
        Auth_Briefing = 1, // 管理宣言，帮会宣言
        Auth_ChangeInfo, // 管理信息(帮徽、更换帮会名称、修改宣言)
        Auth_MemberControl, // 管理成员(开除、修改职位)
        Auth_Application, // 管理入会申请
        Auth_ChangeLeader, // 移交会长
        Auth_Dismiss, // 解散帮会
        Auth_Upgrade, // 设备帮会等级权限		
        Auth_Records,		// 查看帮会记录
    }

    /// <summary>
    /// 自动播报状态
    /// </summary>
    public enum AutoSpeechState : byte
    {
        /// <summary>
        /// 未播放状态
        /// </summary>
        Stop = 0,
        /// <summary>
        /// 自动播报中
        /// </summary>
        Speeching,
        /// <summary>
        /// 自动播报暂停状态
        /// </summary>
        Pause,
    }

    /// <summary>
    /// !!![Notification]!!!
    /// !!!服务器推送的为int字段  切勿修改顺序，不要写任何数值!!!
    /// 活动奖励类型
    /// </summary>
    public enum AwardType : int
    {
        /// <summary>
        /// Values arrive from the server as int, so Spend and RechargeSpend rely on implicit
        /// numbering (2 and 3); adding or reordering members changes their meaning.
        /// </summary>
        None = 0,
        /// <summary>
        /// 充值
        /// </summary>
        Recharge = 1,
        /// <summary>
        /// 消耗
        /// </summary>
        Spend,
        /// <summary>
        /// 充值+消耗
        /// </summary>
        RechargeSpend,
    }

    /// <summary>
    /// 舞蹈对拍结果分级
    /// </summary>
    public enum BeatResultRank : byte
    {
        /// <summary>
        /// Ranks ascend from Miss (1) to Perfect (5), so ordering comparisons between ranks hold;
        /// Max is 6 and sits past the last real rank.
        /// </summary>
        None = 0,
        Miss,
        Bad,
        Good,
        Cool,
        Perfect,
        /// <summary>
        /// Keep Max last so it stays one past the highest rank.
        /// </summary>
        Max,
    }

    public enum BehaviourID : byte
    {
        /// <summary>
        /// Later IDs are implicitly numbered, so order matters.
        /// </summary>
        None = 0,
        PlayerMoveAndAnimation, //移动+动作
        PlayerOneShotAnimation,//多形态播放动作
        PlayerExpressLoveOnDevice, //玩家在设备上触发的双人动作
        PlayerPickUpItemAnimation, //玩家拾取物品   
        PlayerMoveTo,
    }

    public enum BehaviourUIType : byte
    {
        None = 0,
        OnDeviceUI = 1,
        OneShotAniUI = 2,
    }

    public enum BlessCardGuideStep : byte
    {
        /// <summary>
        /// Steps run from 1 to 6 in guide order; Max is 7 and marks the end.
        /// </summary>
        None = 0,
        OpenWeddingInfo = 1,
        RingBox = 2,
        MianInfoArea = 3,
        CardStyleBtn = 4,
        PhotoWall = 5,
        CardGuideFinish = 6,
        Max
    }

    public enum BtnEventType : byte
    {
        None = 0,
        Receive = 1,    //领取
        LevelUp = 2,    //前往升级
        GotoMall = 3,    //前往商城
        Equipment = 4,    //前往装备
        Exchange = 5,    //跳转光棱兑换
    }

    public enum BubblePos : byte
    {
        /// <summary>
        /// T/B and L/R pick the corner; the numbers are explicit.
        /// </summary>
        TL = 0,
        TR = 1,
        BL = 2,
        BR = 3,
    }

    /// <summary>
    /// !!![Notification]!!!
    /// !!!服务器推送的为int字段  切勿修改顺序，不要写任何数值!!!
    /// </summary>
    public enum BuffType : byte
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,
        /// <summary>
        /// 强化经验
        /// </summary>
        Exp,
        /// <summary>
        /// 喜爱道具兑换次数增加
        /// </summary>
        Transform,
        /// <summary>
        /// room快捷上榜
        /// </summary>
        RoomTop,
        /// <summary>
        /// 房间染色
        /// </summary>
        RoomColor,
        /// <summary>
        /// 聊天颜色
        /// </summary>
        ChatColor,
        /// <summary>
        /// 派光星
        /// </summary>
        LWStarMusic,
        /// <summary>
        /// 派光星
        /// </summary>
        LWStarDance,
        /// <summary>
        /// 派光星
        /// </summary>
        LWStarScheming,
        /// <summary>
        /// 派光星
        /// </summary>
        LWStarTipOff,
        /// <summary>
        /// 守护情侣 开始
        /// </summary>
        CoupleHurt,
        /// <summary>
        /// 守护情侣 周期触发 领取奖励
        /// </summary>
        CoupleHurtEnd,
        /// <summary>
        /// 守护情侣 周期触发 开始准备下一个守护阶段
        /// </summary>
        CoupleRebegin,
    }

    /// <summary>
    /// !!![Notification]!!!
    /// !!!服务器推送的为int字段  切勿修改顺序，不要写任何数值!!!
    /// 活动奖励类型
    /// </summary>
    public enum BuyType : byte
    {
        /// <summary>
        /// 常驻
        /// </summary>
        None = 0,
        /// <summary>
        /// 计时
        /// </summary>
        CountTime = 1,
        /// <summary>
        /// 计数
        /// </summary>
        CountNum,
    }
}
