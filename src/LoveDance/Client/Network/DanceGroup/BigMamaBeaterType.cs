/*
 * Byte values for the BigMama beater: one of two NPCs, or a group member.
 */
namespace LoveDance.Client.Network.DanceGroup
{
	public enum BigMamaBeaterType : byte
	{
		NpcXiaoLian,
		NpcXiaoRuan,
		DanceGroupMember
	}
}
