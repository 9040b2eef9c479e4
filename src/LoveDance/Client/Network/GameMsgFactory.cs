using System;
using System.Collections.Generic;
using System.Reflection;
using LoveDance.Client.Common;

namespace LoveDance.Client.Network
{
    /// <summary>
    /// The one registry that turns a received message type into a message object. Every message
    /// class of the game stands under its type: through its static CreateMsg where it has one,
    /// else through its parameterless constructor. The table is built from the game's own classes
    /// on first use.
    /// </summary>
    public static class GameMsgFactory
    {
        /// <summary>
        /// A fresh message of the given type, or null for a type nothing decodes.
        /// </summary>
        public static GameMsgBase CreateMsg(GameMsgType msgType)
        {
            CallbackReturn<GameMsgBase> creator = null;
            if (Creators.TryGetValue(msgType, out creator))
            {
                return creator();
            }
            return null;
        }

        private static Dictionary<GameMsgType, CallbackReturn<GameMsgBase>> Creators
        {
            get
            {
                if (s_Creators == null)
                {
                    s_Creators = BuildCreators();
                }
                return s_Creators;
            }
        }

        private static Dictionary<GameMsgType, CallbackReturn<GameMsgBase>> BuildCreators()
        {
            // Three ranks: a class's own CreateMsg, then a class that reads a body (overrides
            // doDecode), then a class with an empty body. Under one type the higher rank wins,
            // and within a rank the first class by name.
            List<CallbackReturn<GameMsgBase>>[] ranks = new List<CallbackReturn<GameMsgBase>>[] {
                new List<CallbackReturn<GameMsgBase>>(), new List<CallbackReturn<GameMsgBase>>(), new List<CallbackReturn<GameMsgBase>>() };

            Type[] types = typeof(GameMsgBase).Assembly.GetTypes();
            Array.Sort(types, delegate(Type a, Type b) { return string.CompareOrdinal(a.FullName, b.FullName); });
            foreach (Type type in types)
            {
                if (type.IsAbstract || type.ContainsGenericParameters || !type.IsSubclassOf(typeof(GameMsgBase)))
                {
                    continue;
                }

                MethodInfo factory = type.GetMethod("CreateMsg", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (factory != null && factory.ReturnType == typeof(GameMsgBase))
                {
                    ranks[0].Add((CallbackReturn<GameMsgBase>)Delegate.CreateDelegate(typeof(CallbackReturn<GameMsgBase>), factory));
                    continue;
                }

                ConstructorInfo ctor = type.GetConstructor(Type.EmptyTypes);
                if (ctor != null)
                {
                    MethodInfo decode = type.GetMethod("doDecode", new Type[] { typeof(NetReadBuffer) });
                    ranks[decode.DeclaringType != typeof(GameMsgBase) ? 1 : 2].Add(delegate() { return (GameMsgBase)ctor.Invoke(null); });
                }
            }

            Dictionary<GameMsgType, CallbackReturn<GameMsgBase>> creators = new Dictionary<GameMsgType, CallbackReturn<GameMsgBase>>();
            foreach (List<CallbackReturn<GameMsgBase>> rank in ranks)
            {
                foreach (CallbackReturn<GameMsgBase> creator in rank)
                {
                    GameMsgType msgType = creator().getMsgType();
                    if (!creators.ContainsKey(msgType))
                    {
                        creators[msgType] = creator;
                    }
                }
            }
            return creators;
        }

        private static Dictionary<GameMsgType, CallbackReturn<GameMsgBase>> s_Creators;
    }
}
