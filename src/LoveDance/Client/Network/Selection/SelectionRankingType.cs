namespace LoveDance.Client.Network.Selection
{
	/// <summary>
	/// Selection ranking kinds; Max, at five, equals the count of the real kinds declared before
	/// it.
	/// </summary>
	public enum SelectionRankingType
	{
		eSelectionRankingType_PraiseRank,
		eSelectionRankingType_GiftRank,
		eSelectionRankingType_LastGiftRank,
		eSelectionRankingType_LastPraiseRank,
		eSelectionRankingType_FriendRank,
		eSelectionRankingType_Max
	}
}
