/*
 * Keeps a list of states; AddState never sets initialState, which must be assigned separately.
 */
using System.Collections;
using StarUML;

namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for StateMachine.
	/// </summary>
	public class StateMachine
	{
		public ArrayList states;
		public State initialState;

		public StateMachine()
		{
			states = new ArrayList();
		}

		public void AddState(State state)
		{
			states.Add(state);
		}
	}
}
