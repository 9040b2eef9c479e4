// Stand-in for PlayMaker's PlayMakerFSM: the component that runs an FSM on an object. Keeps the FSM's
// variables; events sent to it go nowhere, as no states are loaded (see Fsm).
using HutongGames.PlayMaker;
using UnityEngine;

public class PlayMakerFSM : MonoBehaviour
{
	Fsm mFsm = new Fsm();

	public Fsm Fsm
	{
		get { return mFsm; }
	}

	public string FsmName
	{
		get { return mFsm.Name; }
	}

	public FsmVariables FsmVariables
	{
		get { return mFsm.Variables; }
	}

	public void SendEvent(string eventName)
	{
		mFsm.Event(eventName);
	}
}
