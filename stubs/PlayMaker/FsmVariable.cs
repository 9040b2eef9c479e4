// Stand-in for PlayMaker's variable types (HutongGames.PlayMaker.FsmBool, FsmString, FsmVector3,
// FsmGameObject): a value an FSM shares with scripts.
using UnityEngine;

namespace HutongGames.PlayMaker
{
	public class FsmBool
	{
		public bool Value;
	}

	public class FsmString
	{
		public string Value = "";
	}

	public class FsmVector3
	{
		public Vector3 Value;
	}

	public class FsmGameObject
	{
		public GameObject Value;
	}
}
