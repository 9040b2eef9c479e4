/*
 * Callback type that takes one game message object to process.
 */
using LoveDance.Client;
using UnityEngine;

namespace LoveDance.Client.Network
{
	public delegate void NetMsgProcessor(GameMsgBase Msg);
}
