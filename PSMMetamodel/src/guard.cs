/*
 * Links a state to its next state; IsConditionSatisfied returns true unconditionally, so
 * GetNextState returns nextState, or null if none was set.
 */
namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for Guard.
	/// </summary>
	public class Guard
	{
		public State nextState;
		
		public Guard()
        {			
		}

		public bool IsConditionSatisfied()
		{
			return true;
		}

		public State GetNextState()
		{
			if(IsConditionSatisfied())
				return nextState;

			return null;
		}
	}
}
