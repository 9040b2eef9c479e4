/*
 * Broadcasts events by string name to typed callbacks. There is one Messenger class for each count
 * of arguments, zero to four, and every one reads and writes the same dictionary in
 * MessengerInternal. That dictionary maps an event name to a single combined delegate. AddListener
 * lets MessengerInternal create the key before combining, and RemoveListener lets it drop the key
 * once the delegate becomes null. Broadcast invokes the stored delegate only if its type matches
 * the class's callback type; otherwise it logs a signature message and calls no listener. All
 * listeners of one event name must therefore share one signature.
 */
using System;
using System.Collections.Generic;
namespace LoveDance.Client.Common.Messengers
{
	/// <summary>
	/// The no-argument messenger, for Callback listeners.
	/// </summary>
	public static class Messenger
	{
		/// <summary>
		/// Each messenger class keeps its own static field, but every one points to the same shared
		/// dictionary.
		/// </summary>
		private static Dictionary<string, Delegate> eventTable = MessengerInternal.eventTable;
		public static void AddListener(string eventType, Callback handler)
		{
			// Must run first, because it adds the key that the indexer on the next line reads.
			MessengerInternal.OnListenerAdding(eventType, handler);
			// Delegate.Combine appends the handler, so listeners run in the order added; adding
			// the same handler twice makes it run twice. Combine throws if the stored delegate has
			// a different type, for example when a Callback<int> is already registered under the
			// same name.
			Messenger.eventTable[eventType] = (Delegate)Delegate.Combine(Messenger.eventTable[eventType], handler);
		}
		public static void RemoveListener(string eventType, Callback handler)
		{
			// The event need not exist: for an unknown name nothing is changed.
			MessengerInternal.OnListenerRemoving(eventType, handler);
			if (Messenger.eventTable.ContainsKey(eventType))
			{
				// Delegate.Remove takes out the last matching occurrence of the handler and
				// returns null once none is left. For example, after adding a and b, removing a
				// then b leaves null.
				Messenger.eventTable[eventType] = (Delegate)Delegate.Remove(Messenger.eventTable[eventType], handler);
			}
			// Runs after the removal so that an event left with a null delegate has its key
			// dropped from the table.
			MessengerInternal.OnListenerRemoved(eventType);
		}
		public static void Broadcast(string eventType)
		{
			// Uses REQUIRE_LISTENER, so a broadcast with no key logs a message.
			Messenger.Broadcast(eventType, MessengerInternal.DEFAULT_MODE);
		}
		public static void Broadcast(string eventType, MessengerMode mode)
		{
			// Only logs; the lookup below still decides whether anything is called.
			MessengerInternal.OnBroadcasting(eventType, mode);
			Delegate @delegate;
			// An unknown event name calls nothing.
			if (Messenger.eventTable.TryGetValue(eventType, out @delegate))
			{
				// The as cast fails when the listeners were added through a different arity or
				// argument type, for example Callback<int> under a name broadcast here.
				Callback callback = @delegate as Callback;
				if (callback != null)
				{
					// Invokes every combined listener in order. An exception from one listener
					// stops the rest and propagates to the caller.
					callback();
					return;
				}
				// Builds the exception only to log it; nothing is thrown.
				UnityEngine.Debug.Log(MessengerInternal.CreateBroadcastSignatureException(eventType));
			}
		}
	}
	/// <summary>
	/// The one-argument messenger; it works the same way with Callback&lt;T&gt;.
	/// </summary>
	public static class Messenger<T>
	{
		/// <summary>
		/// A separate static field for each closed type such as Messenger&lt;int&gt;, all pointing
		/// to the shared table.
		/// </summary>
		private static Dictionary<string, Delegate> eventTable = MessengerInternal.eventTable;
		public static void AddListener(string eventType, Callback<T> handler)
		{
			MessengerInternal.OnListenerAdding(eventType, handler);
			// Relies on the key that OnListenerAdding just created.
			Messenger<T>.eventTable[eventType] = (Delegate)Delegate.Combine(Messenger<T>.eventTable[eventType], handler);
		}
		public static void RemoveListener(string eventType, Callback<T> handler)
		{
			MessengerInternal.OnListenerRemoving(eventType, handler);
			if (Messenger<T>.eventTable.ContainsKey(eventType))
			{
				Messenger<T>.eventTable[eventType] = (Delegate)Delegate.Remove(Messenger<T>.eventTable[eventType], handler);
			}
			MessengerInternal.OnListenerRemoved(eventType);
		}
		/// <summary>
		/// Broadcasts with REQUIRE_LISTENER.
		/// </summary>
		public static void Broadcast(string eventType, T arg1)
		{
			Messenger<T>.Broadcast(eventType, arg1, MessengerInternal.DEFAULT_MODE);
		}
		public static void Broadcast(string eventType, T arg1, MessengerMode mode)
		{
			MessengerInternal.OnBroadcasting(eventType, mode);
			Delegate @delegate;
			if (Messenger<T>.eventTable.TryGetValue(eventType, out @delegate))
			{
				// Needs an exact match with Callback<T> for this T. Listeners registered with a
				// different T fail the cast and are only logged.
				Callback<T> callback = @delegate as Callback<T>;
				if (callback != null)
				{
					callback(arg1);
					return;
				}
				UnityEngine.Debug.Log(MessengerInternal.CreateBroadcastSignatureException(eventType));
			}
		}
	}
	/// <summary>
	/// The two-argument messenger, with the same add, remove and broadcast steps.
	/// </summary>
	public static class Messenger<T, U>
	{
		private static Dictionary<string, Delegate> eventTable = MessengerInternal.eventTable;
		public static void AddListener(string eventType, Callback<T, U> handler)
		{
			MessengerInternal.OnListenerAdding(eventType, handler);
			Messenger<T, U>.eventTable[eventType] = (Delegate)Delegate.Combine(Messenger<T, U>.eventTable[eventType], handler);
		}
		public static void RemoveListener(string eventType, Callback<T, U> handler)
		{
			MessengerInternal.OnListenerRemoving(eventType, handler);
			if (Messenger<T, U>.eventTable.ContainsKey(eventType))
			{
				Messenger<T, U>.eventTable[eventType] = (Delegate)Delegate.Remove(Messenger<T, U>.eventTable[eventType], handler);
			}
			MessengerInternal.OnListenerRemoved(eventType);
		}
		public static void Broadcast(string eventType, T arg1, U arg2)
		{
			Messenger<T, U>.Broadcast(eventType, arg1, arg2, MessengerInternal.DEFAULT_MODE);
		}
		public static void Broadcast(string eventType, T arg1, U arg2, MessengerMode mode)
		{
			MessengerInternal.OnBroadcasting(eventType, mode);
			Delegate @delegate;
			if (Messenger<T, U>.eventTable.TryGetValue(eventType, out @delegate))
			{
				Callback<T, U> callback = @delegate as Callback<T, U>;
				if (callback != null)
				{
					callback(arg1, arg2);
					return;
				}
				UnityEngine.Debug.Log(MessengerInternal.CreateBroadcastSignatureException(eventType));
			}
		}
	}
	/// <summary>
	/// The three-argument messenger. Its Broadcast always takes the mode explicitly.
	/// </summary>
	public static class Messenger<T, U, V>
	{
		private static Dictionary<string, Delegate> eventTable = MessengerInternal.eventTable;
		public static void AddListener(string eventType, Callback<T, U, V> handler)
		{
			MessengerInternal.OnListenerAdding(eventType, handler);
			Messenger<T, U, V>.eventTable[eventType] = (Delegate)Delegate.Combine(Messenger<T, U, V>.eventTable[eventType], handler);
		}
		public static void RemoveListener(string eventType, Callback<T, U, V> handler)
		{
			MessengerInternal.OnListenerRemoving(eventType, handler);
			if (Messenger<T, U, V>.eventTable.ContainsKey(eventType))
			{
				Messenger<T, U, V>.eventTable[eventType] = (Delegate)Delegate.Remove(Messenger<T, U, V>.eventTable[eventType], handler);
			}
			MessengerInternal.OnListenerRemoved(eventType);
		}
		public static void Broadcast(string eventType, T arg1, U arg2, V arg3, MessengerMode mode)
		{
			MessengerInternal.OnBroadcasting(eventType, mode);
			Delegate @delegate;
			if (Messenger<T, U, V>.eventTable.TryGetValue(eventType, out @delegate))
			{
				// Matches only Callback<T, U, V> with these exact type arguments.
				Callback<T, U, V> callback = @delegate as Callback<T, U, V>;
				if (callback != null)
				{
					callback(arg1, arg2, arg3);
					return;
				}
				UnityEngine.Debug.Log(MessengerInternal.CreateBroadcastSignatureException(eventType));
			}
		}
	}
	/// <summary>
	/// The four-argument messenger. Its Broadcast also takes the mode explicitly.
	/// </summary>
	public static class Messenger<T, U, V, W>
	{
		private static Dictionary<string, Delegate> eventTable = MessengerInternal.eventTable;
		public static void AddListener(string eventType, Callback<T, U, V, W> handler)
		{
			MessengerInternal.OnListenerAdding(eventType, handler);
			Messenger<T, U, V, W>.eventTable[eventType] = (Delegate)Delegate.Combine(Messenger<T, U, V, W>.eventTable[eventType], handler);
		}
		public static void RemoveListener(string eventType, Callback<T, U, V, W> handler)
		{
			MessengerInternal.OnListenerRemoving(eventType, handler);
			if (Messenger<T, U, V, W>.eventTable.ContainsKey(eventType))
			{
				Messenger<T, U, V, W>.eventTable[eventType] = (Delegate)Delegate.Remove(Messenger<T, U, V, W>.eventTable[eventType], handler);
			}
			MessengerInternal.OnListenerRemoved(eventType);
		}
		public static void Broadcast(string eventType, T arg1, U arg2, V arg3, W arg4, MessengerMode mode)
		{
			MessengerInternal.OnBroadcasting(eventType, mode);
			Delegate @delegate;
			if (Messenger<T, U, V, W>.eventTable.TryGetValue(eventType, out @delegate))
			{
				// A listener set of any other delegate type is logged as a signature mismatch and
				// not called.
				Callback<T, U, V, W> callback = @delegate as Callback<T, U, V, W>;
				if (callback != null)
				{
					callback(arg1, arg2, arg3, arg4);
					return;
				}
				UnityEngine.Debug.Log(MessengerInternal.CreateBroadcastSignatureException(eventType));
			}
		}
	}
}
