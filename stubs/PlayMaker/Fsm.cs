// Stand-in for PlayMaker's HutongGames.PlayMaker.Fsm: the state machine itself. No states are loaded,
// so an event goes nowhere.
namespace HutongGames.PlayMaker
{
	public class Fsm
	{
		FsmVariables mVariables = new FsmVariables();

		public string Name = "FSM";

		public FsmVariables Variables
		{
			get { return mVariables; }
		}

		public void Event(string eventName)
		{
		}
	}
}
