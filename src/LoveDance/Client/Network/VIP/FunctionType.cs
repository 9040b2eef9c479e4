namespace LoveDance.Client.Network.VIP
{
	/// <summary>
	/// Byte function kinds: none at zero, and VIP at one.
	/// </summary>
	public enum FunctionType : byte
	{
		None,
		VIP
	}
}
