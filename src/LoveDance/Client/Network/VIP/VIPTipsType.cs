namespace LoveDance.Client.Network.VIP
{
	/// <summary>
	/// Byte VIP tip kinds, with zero meaning no tip.
	/// </summary>
	public enum VIPTipsType : byte
	{
		None,
		VipActFirstTips,
		VipRechange
	}
}
