/*
 * Marks a behavior fragment, which is an entity role and through it an agent, so it inherits every
 * behavior, role and service table.
 */
using StarUML;

namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for JadeBehaviorFragment.
	/// </summary>
	public class JadeBehaviorFragment : JadeEntityRole
	{
		public JadeBehaviorFragment(string name, string guid, IElement traceParent) : base(name, guid, traceParent){}

		public override string GetPSMType(){return "JadeBehaviorFragment";}
	}
}
