namespace LoveDance.Client.Logic.Rank
{
    /// <summary>
    /// Max is 13, one past CharmValue.
    /// </summary>
    public enum RankingType : byte
    {
        ShopaHolic = 0, //购物狂
        TrumpetKing = 1, //小喇叭王
        UpgradeTopMan = 2, //达人升级
        HonorDance = 3, //荣誉之舞
        StarCouple =4, //明星情侣
        Collector=5, //收集家
        ShiningStar=6,//璀璨之星
        MedalPoints=7,//勋章积分
        CollectorWeek = 8, //收集家（新）周
        ShiningStarWeek = 9,//璀璨之星（新）周
        MedalPointsWeek = 10,//勋章积分（新）周
        CharmValueWeek = 11, //本周魅力值
        CharmValue = 12, //魅力值
        /// <summary>
        /// Week rankings 8..11 sit between the total rankings, so ranking type ranges cannot be
        /// picked out by number range.
        /// </summary>
        Max,
    }
}
