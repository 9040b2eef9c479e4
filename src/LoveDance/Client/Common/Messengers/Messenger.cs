/*
 * Typed publish/subscribe over a string-keyed table of delegates shared with MessengerInternal:
 * all listeners for one event name are merged into a single multicast delegate, and a broadcast
 * calls it with five or six typed arguments. Both classes follow the same order of steps: a
 * MessengerInternal hook runs first, then the shared entry is combined, removed or looked up.
 * Every closed generic type reads the same dictionary, so a name registered with one set of
 * argument types but broadcast with another reaches the log line, not the listeners.
 */
using System;
using System.Collections.Generic;
namespace LoveDance.Client.Common.Messengers
{
	public static class Messenger<T, U, V, W, X>
	{
		/// <summary>
		/// Each closed generic type gets its own static field, but all of them hold the same
		/// dictionary instance from MessengerInternal.
		/// </summary>
		private static Dictionary<string, Delegate> eventTable = MessengerInternal.eventTable;
		public static void AddListener(string eventType, Callback<T, U, V, W, X> handler)
		{
			MessengerInternal.OnListenerAdding(eventType, handler);
			// The indexer read throws KeyNotFoundException if the name has no entry, so the entry
			// must exist once OnListenerAdding returns; Delegate.Combine with a null entry yields
			// just the handler.
			Messenger<T, U, V, W, X>.eventTable[eventType] = (Delegate)Delegate.Combine(Messenger<T, U, V, W, X>.eventTable[eventType], handler);
		}
		public static void RemoveListener(string eventType, Callback<T, U, V, W, X> handler)
		{
			MessengerInternal.OnListenerRemoving(eventType, handler);
			if (Messenger<T, U, V, W, X>.eventTable.ContainsKey(eventType))
			{
				// Delegate.Remove drops the last matching handler; removing the only one leaves a
				// null value under the key rather than deleting the key.
				Messenger<T, U, V, W, X>.eventTable[eventType] = (Delegate)Delegate.Remove(Messenger<T, U, V, W, X>.eventTable[eventType], handler);
			}
			MessengerInternal.OnListenerRemoved(eventType);
		}
		public static void Broadcast(string eventType, T arg1, U arg2, V arg3, W arg4, X arg5)
		{
			Messenger<T, U, V, W, X>.Broadcast(eventType, arg1, arg2, arg3, arg4, arg5, MessengerInternal.DEFAULT_MODE);
		}
		public static void Broadcast(string eventType, T arg1, U arg2, V arg3, W arg4, X arg5, MessengerMode mode)
		{
			MessengerInternal.OnBroadcasting(eventType, mode);
			Delegate @delegate;
			if (Messenger<T, U, V, W, X>.eventTable.TryGetValue(eventType, out @delegate))
			{
				// The as-cast yields null both for an entry of another Callback type and for a
				// null entry left after removal, and both cases are logged instead of throwing.
				Callback<T, U, V, W, X> callback = @delegate as Callback<T, U, V, W, X>;
				if (callback != null)
				{
					callback(arg1, arg2, arg3, arg4, arg5);
					return;
				}
				UnityEngine.Debug.Log(MessengerInternal.CreateBroadcastSignatureException(eventType));
			}
		}
	}
	public static class Messenger<T, U, V, W, X, Y>
	{
		private static Dictionary<string, Delegate> eventTable = MessengerInternal.eventTable;
		public static void AddListener(string eventType, Callback<T, U, V, W, X, Y> handler)
		{
			MessengerInternal.OnListenerAdding(eventType, handler);
			Messenger<T, U, V, W, X, Y>.eventTable[eventType] = (Delegate)Delegate.Combine(Messenger<T, U, V, W, X, Y>.eventTable[eventType], handler);
		}
		public static void RemoveListener(string eventType, Callback<T, U, V, W, X, Y> handler)
		{
			MessengerInternal.OnListenerRemoving(eventType, handler);
			if (Messenger<T, U, V, W, X, Y>.eventTable.ContainsKey(eventType))
			{
				Messenger<T, U, V, W, X, Y>.eventTable[eventType] = (Delegate)Delegate.Remove(Messenger<T, U, V, W, X, Y>.eventTable[eventType], handler);
			}
			MessengerInternal.OnListenerRemoved(eventType);
		}
		public static void Broadcast(string eventType, T arg1, U arg2, V arg3, W arg4, X arg5, Y arg6)
		{
			Messenger<T, U, V, W, X, Y>.Broadcast(eventType, arg1, arg2, arg3, arg4, arg5, arg6, MessengerInternal.DEFAULT_MODE);
		}
		public static void Broadcast(string eventType, T arg1, U arg2, V arg3, W arg4, X arg5, Y arg6, MessengerMode mode)
		{
			MessengerInternal.OnBroadcasting(eventType, mode);
			Delegate @delegate;
			if (Messenger<T, U, V, W, X, Y>.eventTable.TryGetValue(eventType, out @delegate))
			{
				Callback<T, U, V, W, X, Y> callback = @delegate as Callback<T, U, V, W, X, Y>;
				if (callback != null)
				{
					callback(arg1, arg2, arg3, arg4, arg5, arg6);
					return;
				}
				UnityEngine.Debug.Log(MessengerInternal.CreateBroadcastSignatureException(eventType));
			}
		}
	}
}
