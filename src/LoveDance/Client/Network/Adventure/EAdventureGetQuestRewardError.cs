/*
 * Result codes for claiming an adventure quest reward: zero is OK, and the rest name why the claim
 * was refused.
 */
namespace LoveDance.Client.Network.Adventure
{
	public enum EAdventureGetQuestRewardError
	{
		eAdventureGetQuestRewardError_OK,
		eAdventureGetQuestRewardError_ActivityClosed,
		eAdventureGetQuestRewardError_QuestNotExist,
		eAdventureGetQuestRewardError_NotCompleted,
		eAdventureGetQuestRewardError_HasReward
	}
}
