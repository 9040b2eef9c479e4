// Stand-in for PlayMaker's HutongGames.PlayMaker.FsmVariables: an FSM's variables by name. Get* gives
// the variable of that name, made on first asking (no FSM asset is loaded to declare them);
// Find* gives only one already there, or null.
using System.Collections.Generic;

namespace HutongGames.PlayMaker
{
	public class FsmVariables
	{
		Dictionary<string, object> mVariables = new Dictionary<string, object>();

		public FsmBool GetFsmBool(string name)
		{
			return Get<FsmBool>(name);
		}

		public FsmString GetFsmString(string name)
		{
			return Get<FsmString>(name);
		}

		public FsmVector3 GetFsmVector3(string name)
		{
			return Get<FsmVector3>(name);
		}

		public FsmGameObject GetFsmGameObject(string name)
		{
			return Get<FsmGameObject>(name);
		}

		public FsmGameObject FindFsmGameObject(string name)
		{
			object v;
			return mVariables.TryGetValue(name, out v) ? v as FsmGameObject : null;
		}

		T Get<T>(string name) where T : class, new()
		{
			object v;
			if (mVariables.TryGetValue(name, out v) && v is T) return (T)v;
			T made = new T();
			mVariables[name] = made;
			return made;
		}
	}
}
