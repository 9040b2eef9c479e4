namespace LoveDance.Client.Common
{
    /// <summary>
    /// These codes are explicit and are compared against server results.
    /// </summary>
    public enum AcceptStarFlagError : byte
    {
        FriendAcceptStar_Ok = 0,            // 成功接受
        FriendAcceptStar_NotFind = 1,       // 对方不存在
        FriendAcceptStar_NotFriend = 2,     // 非好友
        FriendAcceptStar_Selffull = 3,      // 自己全部接受
        FriendAcceptStar_Otherfull = 4,     // 对方全部接受了
        FriendAcceptStar_Offline = 5,       // 对方不在线
        FriendAcceptStar_Deny = 6,      // 恶意申请
    }

    /// <summary>
    /// Zero means no result has been set yet.
    /// </summary>
    public enum ActiveCardStyleResult : byte
    {
        None = 0,
        BlessCardError = 1,
        NotNeedActive = 2,
        NotEnough = 3,
        HasActive = 4,
        NotActive = 5,
        FashionValueNotEnough = 6,
        Activated = 7,
        NoCouple = 8,
        HasSeleced = 9,
    }

    /// <summary>
    /// !!![Notification]!!!
    /// !!!服务器推送的为int字段  切勿修改顺序，不要写任何数值!!!
    /// 活动名字色类型
    /// </summary>
    public enum ActivityStarType : byte
    {
        /// <summary>
        /// 新
        /// </summary>
        EActivityStarType_Normal = 1,
        /// <summary>
        /// 人民币
        /// </summary>
        EActivityStarType_Money = 2,
        /// <summary>
        /// M币绑币
        /// </summary>
        EActivityStarType_BindMCoin = 3,
    }

    /// <summary>
    /// !!![Notification]!!!
    /// !!!服务器推送的为int字段  切勿修改顺序，不要写任何数值!!!
    /// 活动个性化类型
    /// </summary>
    public enum ActivityStyle : byte
    {
        /// <summary>
        /// 常规
        /// </summary>
        None = 0,
        /// <summary>
        /// 新
        /// </summary>
        New,
        /// <summary>
        /// 热门
        /// </summary>
        Hot,
        /// <summary>
        /// 限时
        /// </summary>
        Limited,
    }

    /// <summary>
    /// !!![Notification]!!!
    /// !!!服务器推送的为int字段  切勿修改顺序，不要写任何数值!!!
    /// </summary>
    public enum ActivityType : byte
    {
        /// <summary>
        /// 无
        /// </summary>
        Activity_None = 0,
        /// <summary>
        /// 充值
        /// </summary>
        Activity_ChargeReward = 1,
        /// <summary>
        /// 累计
        /// </summary>
        Activity_ItemReward,
        /// <summary>
        /// 累计
        /// </summary>
        Activity_HourlyOnline,
        /// <summary>
        /// 纯文本类型活动
        /// </summary>
        Activity_PlainText,
        /// <summary>
        /// CDKey类型活动，多奖品
        /// </summary>
        Activity_CDKey,
        /// <summary>
        /// 节日免费发货
        /// </summary>
        Activity_FestivalFreeGift,
        /// <summary>
        /// 节日许愿
        /// </summary>
        Activity_FestivalWish,
        /// <summary>
        /// 节日许愿
        /// </summary>
        Activity_FestivalBless,
        /// <summary>
        /// 在线奖励
        /// </summary>
        Activity_OnLineTime,
        /// <summary>
        /// 绑定激活奖励
        /// </summary>
        Activity_BindActivation,
        /// <summary>
        /// 新人活动礼包
        /// </summary>
        Activity_Fresher,
        /// <summary>
        /// 专属礼包
        /// </summary>
        Activity_Proprietary,
        /// <summary>
        /// 商城分享
        /// </summary>
        Activity_MallShare,
        /// <summary>
        /// 工作室分享
        /// </summary>
        Activity_StudioShare,
        /// <summary>
        /// 消费奖励
        /// </summary>
        Activity_SpendReward,
        /// <summary>
        /// 消费勋章奖励
        /// </summary>
        Activity_SpendMedalReward,
        /// <summary>
        /// 礼包购买
        /// </summary>
        Activity_MedalBuyPackage,
        /// <summary>
        /// 红包活动
        /// </summary>
        Activity_RedEnvelope,
        /// <summary>
        /// 奖章活动
        /// </summary>
        Activity_ExchangeSeal,
        /// <summary>
        /// 消费累计奖励
        /// </summary>
        Activity_ExpenseAndRecharge,
        /// <summary>
        /// 老用户回归
        /// </summary>
        Activity_OldUserReturn,
        /// <summary>
        /// 邀请好友分享活动
        /// </summary>
        Activity_InviteShare,
        /// <summary>
        /// 单购活动
        /// </summary>
        Activity_OneYuan,
    }

    /// <summary>
    /// Explicit int values mirror the server's error codes.
    /// </summary>
    public enum CancleStarError : int
    {
        FriendCancelStar_Ok = 0,        // 成功接受
        FriendCancelStar_Notstar = 1,   // 对方未star

    }
}
