/*
 * Holds a state node's action strings, its final flag and the guards leading out of it, each list
 * appended in call order.
 */
using System.Collections;
using StarUML;

namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for State.
	/// </summary>
	public class State
	{
		public int id;
		public ArrayList actions;
		public bool isFinal;
		public ArrayList guards;

		public State()
		{
			actions = new ArrayList();
			guards = new ArrayList();
		}

		public void AddAction(string action)
		{
			actions.Add(action);
		}

		public void AddGuard(Guard guard)
		{
			guards.Add(guard);
		}
	}
}
