/*
 * Result codes for buying an adventure quest: zero is OK, and the other values name why it was
 * refused.
 */
namespace LoveDance.Client.Network.Adventure
{
	public enum EAdventureBuyQuestError
	{
		eAdventureBuyQuestError_OK,
		eAdventureBuyQuestError_ActivityClosed,
		eAdventureBuyQuestError_QuestNotExist,
		eAdventureBuyQuestError_NotEnoughMoney,
		eAdventureBuyQuestError_NoMoreTimes
	}
}
