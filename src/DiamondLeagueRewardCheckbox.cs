/*
 * Builds the reward entries for the selected m_RankType from the current season and period and the
 * main player's sex type. Vote gives two fixed entries, the vote rewards and the lucky rewards.
 * Person and Dance turn each configured tier into a rank range. The result stays null when no data
 * is found, the list is empty, or the type matches no case.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Data.DiamondLeague;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.DiamondLeague;
using LoveDance.Client.Logic.Role;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network;
using LoveDance.Client.Network.DiamondLeague;
using UnityEngine;

/// <summary> 竞钻联赛奖励选择框 </summary>
public class DiamondLeagueRewardCheckbox : RewardCheckbox<RankReward,DiamondRewardType>
{
    /// <summary> 获取奖励数组 </summary>
    protected override RankReward[] GetRewardArray()
    {
        RankReward[] reRewards = null;
        var season = DiamondLeagueData.TimeInfo.Season;
        var period = DiamondLeagueData.TimeInfo.Period;
        var playerProfession = CommonLogic.GetMainPlayerSexType();
        var cnt = 0;
        // The upper rank of the previous tier; each tier covers lastKey+1 through its own Key.
        var lastKey = 0;

        switch(m_RankType)
        {
            case DiamondRewardType.Vote:
                var vanttInfo = StaticData.DiamondLeagueDataMgr.GetDiamondVoteInfo(season, period);
                if(vanttInfo != null)
                {
                    reRewards = new RankReward[2];
                    // Format index 0 labels the vote rewards; index 1 labels the lucky rewards.
                    reRewards[0] = new RankReward(vanttInfo.GetVoteRewards(playerProfession), GetRankFormat(0));
                    reRewards[1] = new RankReward(vanttInfo.GetLuckyRewards(playerProfession), GetRankFormat(1));
                }
                break;
            case DiamondRewardType.Person:
                var personReward = StaticData.DiamondLeagueDataMgr.GetPersonReward(season, period);
                if(personReward != null)
                {
                    cnt = personReward.Count;
                    if(cnt > 0)
                    {
                        reRewards = new RankReward[cnt];
                        CDiamondPersonReward dpRwd = null;
                        for (int i = 0; i < cnt; i++)
                        {
                            dpRwd = personReward[i];
                            // Keys 1, 3, 10 give ranges 1–1, 2–3 and 4–10; this assumes the tiers
                            // come in ascending key order.
                            reRewards[i] = new RankReward(lastKey + 1, (int)dpRwd.Key, dpRwd.Money, dpRwd.MBCoin,
                                                   dpRwd.GetRewards(playerProfession), GetRankFormat(0));
                            lastKey = personReward[i].Key;
                        }
                    }
                }
                break;
            case DiamondRewardType.Dance:
                // Dance rewards are looked up by season only, without the period.
                var danceReward = StaticData.DiamondLeagueDataMgr.GetDanceReward(season);
                if(danceReward != null)
                {
                    cnt = danceReward.Count;
                    if(cnt > 0)
                    {
                        reRewards = new RankReward[cnt];
                        CDiamondDanceReward ddRwd = null;
                        for (int i = 0; i < cnt; i++)
                        {
                            ddRwd = danceReward[i];
                            reRewards[i] = new RankReward(lastKey + 1, (int)ddRwd.Key, ddRwd.Money, ddRwd.MBCoin,
                                                  ddRwd.GetRewards(playerProfession), GetRankFormat(0));
                            lastKey = danceReward[i].Key;
                        }
                    }
                }
                break;
            default:
                break;
        }
        return reRewards;
    }
}
