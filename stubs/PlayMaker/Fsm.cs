// Stand-in for PlayMaker's HutongGames.PlayMaker.Fsm: the state machine itself. No states are loaded,
// so an event is recorded (LastEventName) and goes no further.
namespace HutongGames.PlayMaker
{
	public class Fsm
	{
		FsmVariables mVariables = new FsmVariables();

		public string Name = "FSM";
		public string LastEventName;

		public FsmVariables Variables
		{
			get { return mVariables; }
		}

		public void Event(string eventName)
		{
			LastEventName = eventName;
		}
	}
}
