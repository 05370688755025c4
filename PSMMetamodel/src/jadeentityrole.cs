/*
 * Makes an entity role a kind of agent, so it owns a behavior list that SetSpecification can
 * replace.
 */
using System.Collections;
using StarUML;

namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for JadeEntityRole.
	/// </summary>
	public class JadeEntityRole : JadeAgent
	{
		public JadeEntityRole(string name, string guid, IElement traceParent) : base(name, guid, traceParent){}

		public override string GetPSMType(){return "JadeEntityRole";}
		
		/// <summary>
		/// Clearing first leaves exactly the given fragments; ArrayList.AddRange throws on a null
		/// array.
		/// </summary>
		public void SetSpecification(JadeBehaviorFragment[] behaviors)
		{
			this.Behaviors.Clear();
			this.Behaviors.AddRange(behaviors);
		}
	}
}
