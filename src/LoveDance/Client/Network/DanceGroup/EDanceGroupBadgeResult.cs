/*
 * Byte results of dance group badge and effect requests, with zero meaning success.
 */
namespace LoveDance.Client.Network.DanceGroup
{
	public enum EDanceGroupBadgeResult : byte
	{
		EDanceGroupBadgeResult_Success,
		EDanceGroupBadgeResult_NoInDG,
		EDanceGroupBadgeResult_DGNotExist,
		EDanceGroupBadgeResult_NoPrivilege,
		EDanceGroupBadgeResult_NotExistBadgeOrEffect,
		EDanceGroupBadgeResult_NoEnoughRes,
		EDanceGroupBadgeResult_BadgeLock,
		EDanceGroupBadgeResult_EffectLock,
		EDanceGroupBadgeResult_EffectHasUnlock,
		/// <summary>
		/// Notify holds value nine and comes after the eight failure codes.
		/// </summary>
		EDanceGroupBadgeResult_Notify
	}
}
