/*
 * Contract for messages that decode from and encode into network buffers, reporting the outcome as
 * a bool.
 */
using UnityEngine;

namespace LoveDance.Client.Network
{
	public interface INetWorkMessage
	{
		bool decodeMessage(NetReadBuffer DataIn);

		bool encodeMessage(NetWriteBuffer DataOut);
	}
}
