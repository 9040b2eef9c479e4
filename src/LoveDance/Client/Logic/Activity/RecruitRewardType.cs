namespace LoveDance.Client.Logic.Activity
{
    /// <summary>
    /// 招新奖励类型
    /// </summary>
    public enum RecruitRewardType : byte
    {
        /// <summary>
        /// 累积
        /// </summary>
        Acclumulate,  
        /// <summary>
        /// 周期
        /// </summary>
        Cycle,        
    }
  
}
