using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Logic;
using LoveDance.Client.Network.DiamondLeague;

/// <summary> 无极滚动列表-竞钻联赛团队个人排行数据实现 </summary>
public class DiamondLeaguePersonOverlappedImp : UIOverlappedNetImp<DiamondLeaguePersonItem, DiamondLeaguePersonRank>
{
}
