using System;
using System.Collections.Generic;
using System.Reflection;
using LoveDance.Client.Common;

namespace LoveDance.Client.Network
{
    /// <summary>
    /// The one registry that turns a received message type into a message object. Every message
    /// class of the game stands under its type: through its static CreateMsg where it has one,
    /// else through its parameterless constructor (no two classes share a type). The table is built
    /// from the game's own classes on first use.
    /// </summary>
    public static class GameMsgFactory
    {
        /// <summary>
        /// A fresh message of the given type, or null for a type nothing decodes.
        /// </summary>
        public static GameMsgBase CreateMsg(GameMsgType msgType)
        {
            CallbackReturn<GameMsgBase> creator = null;
            if (s_Creators.TryGetValue(msgType, out creator))
            {
                return creator();
            }
            return null;
        }

        private static Dictionary<GameMsgType, CallbackReturn<GameMsgBase>> BuildCreators()
        {
            Dictionary<GameMsgType, CallbackReturn<GameMsgBase>> creators = new Dictionary<GameMsgType, CallbackReturn<GameMsgBase>>();
            foreach (Type type in typeof(GameMsgBase).Assembly.GetTypes())
            {
                if (type.IsAbstract || type.ContainsGenericParameters || !type.IsSubclassOf(typeof(GameMsgBase)))
                {
                    continue;
                }

                CallbackReturn<GameMsgBase> creator = null;
                MethodInfo factory = type.GetMethod("CreateMsg", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (factory != null && factory.ReturnType == typeof(GameMsgBase))
                {
                    creator = (CallbackReturn<GameMsgBase>)Delegate.CreateDelegate(typeof(CallbackReturn<GameMsgBase>), factory);
                }
                else
                {
                    ConstructorInfo ctor = type.GetConstructor(Type.EmptyTypes);
                    if (ctor == null)
                    {
                        continue;
                    }
                    creator = delegate() { return (GameMsgBase)ctor.Invoke(null); };
                }
                creators[creator().getMsgType()] = creator;
            }
            return creators;
        }

        private static Dictionary<GameMsgType, CallbackReturn<GameMsgBase>> s_Creators = BuildCreators();
    }
}
