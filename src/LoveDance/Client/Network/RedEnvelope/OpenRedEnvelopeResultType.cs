/*
 * Byte results of opening a red envelope, with zero meaning success.
 */
namespace LoveDance.Client.Network.RedEnvelope
{
	public enum OpenRedEnvelopeResultType : byte
	{
		Success,
		NotExist,
		DanceGroupError,
		HasOpened,
		AllBeOpen,
		CreateRedEnvelopeError
	}
}
