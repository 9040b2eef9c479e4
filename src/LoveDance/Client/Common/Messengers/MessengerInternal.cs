/*
 * Keeps the one event table that every Messenger class shares, and the bookkeeping around it.
 * Before a listener is combined, the event's key is created with a null delegate. After a removal,
 * a key whose delegate became null is dropped. On broadcast in REQUIRE_LISTENER mode, a missing
 * key is logged.
 */
using System;
using System.Collections.Generic;
namespace LoveDance.Client.Common.Messengers
{
	/// <summary>
	/// 各个Messenger共用的事件表和检查
	/// </summary>
	internal static class MessengerInternal
	{
		/// <summary>
		/// Maps an event name to the delegate that combines all of its listeners. It is one static
		/// dictionary, so names from all Messenger arities share it.
		/// </summary>
		public static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();
		public static readonly MessengerMode DEFAULT_MODE = MessengerMode.REQUIRE_LISTENER;

		public static void OnListenerAdding(string eventType, Delegate listenerBeingAdded)
		{
			if (!eventTable.ContainsKey(eventType))
			{
				// The null placeholder lets the Messenger classes read eventTable[eventType] right
				// after this call without a missing-key exception.
				eventTable.Add(eventType, null);
			}
		}

		public static void OnListenerRemoving(string eventType, Delegate listenerBeingRemoved)
		{
			// 移除后为空的事件由OnListenerRemoved清理
		}

		public static void OnListenerRemoved(string eventType)
		{
			Delegate d;
			// Only a key whose combined delegate is null, meaning its last listener is gone, is
			// removed; keys that still have listeners stay.
			if (eventTable.TryGetValue(eventType, out d) && d == null)
			{
				eventTable.Remove(eventType);
			}
		}

		public static void OnBroadcasting(string eventType, MessengerMode mode)
		{
			// A missing key is only logged, not thrown, and in DONT_REQUIRE_LISTENER mode nothing
			// is logged at all.
			if (mode == MessengerMode.REQUIRE_LISTENER && !eventTable.ContainsKey(eventType))
			{
				UnityEngine.Debug.Log(string.Format("Broadcasting message {0} but no listener found.", eventType));
			}
		}

		public static BroadcastException CreateBroadcastSignatureException(string eventType)
		{
			return new BroadcastException(string.Format("Broadcasting message {0} but listeners have a different signature than the broadcaster.", eventType));
		}

		public class BroadcastException : Exception
		{
			public BroadcastException(string msg)
				: base(msg)
			{
			}
		}
	}
}
