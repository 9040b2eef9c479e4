/*
 * Byte results of a friend recommendation request, with zero meaning success.
 */
namespace LoveDance.Client.Network.Friend
{
	public enum RecommendFriendsError : byte
	{
		RecommendFriendsError_Success,
		RecommendFriendsError_InCD,
		RecommendFriendsError_InvalidType,
		RecommendFriendsError_NotReset
	}
}
