using System;
using LoveDance.Client.Common;
using LoveDance.Client.Data.DiamondLeague;
using UnityEngine;

/// <summary> 投票货币名称字典 </summary>
[Serializable]
public class DiamondLeagueVotePayType : SerializableKVP<Money_Type, string> { }

/// <summary> 投票货币名称字典 </summary>
[Serializable]
public class DiamondLeagueVoteCostDict : SerializableDictionary<Money_Type, string ,DiamondLeagueVotePayType> { }
