/*
 * Contract for types that decode themselves from a network read buffer.
 */
using UnityEngine;

namespace LoveDance.Client.Network
{
	public interface IDoDecode
	{
		void doDecode(NetReadBuffer DataIn);
	}
}
