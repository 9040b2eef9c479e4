// Stand-in for PlayMaker's variable types (HutongGames.PlayMaker.FsmBool, FsmString, FsmVector3,
// FsmGameObject): a named value an FSM shares with scripts.
using UnityEngine;

namespace HutongGames.PlayMaker
{
	public class NamedVariable
	{
		public string Name;
	}

	public class FsmBool : NamedVariable
	{
		public bool Value;
	}

	public class FsmString : NamedVariable
	{
		public string Value = "";
	}

	public class FsmVector3 : NamedVariable
	{
		public Vector3 Value;
	}

	public class FsmGameObject : NamedVariable
	{
		public GameObject Value;
	}
}
