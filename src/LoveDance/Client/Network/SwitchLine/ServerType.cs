namespace LoveDance.Client.Network.SwitchLine
{
	/// <summary>
	/// Byte server kinds, with zero marking an invalid server.
	/// </summary>
	public enum ServerType : byte
	{
		Invalid,
		New,
		All
	}
}
