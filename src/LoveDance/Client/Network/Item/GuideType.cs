/*
 * Guide identifiers, each a single bit of a uint, so that several can be held together in one
 * mask.
 */
namespace LoveDance.Client.Network.Item
{
	public enum GuideType : uint
	{
		None = 0u,
		ExpericeCard = 1u << 0,
		/// <summary>
		/// For example, ItemBagGuide | RoomGuide gives 2 + 16 = 18.
		/// </summary>
		ItemBagGuide = 1u << 1,
		BigMamaComplete = 1u << 2,
		BigMamaRecivePrize = 1u << 3,
		RoomGuide = 1u << 4,
		FairyLevel = 1u << 5,
		FairyStorage = 1u << 6,
		FairyScene = 1u << 7,
		DanceGroup = 1u << 8,
		BlessCard = 1u << 9,
		StarShowGuide_Step1 = 1u << 10,
		StarShowGuide_Step2 = 1u << 11,
		StarShowGuide_Step3 = 1u << 12,
		LanternLobbyGuide = 1u << 13,
		LanternMallGuide = 1u << 14,
		LanternSingleGuide = 1u << 15,
		LWStarGuide = 1u << 16
	}
}
