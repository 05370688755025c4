/*
 * Adds nothing to APClass except the type tag "JadeServiceUsage", which GetPSMType reports.
 */
using StarUML;

namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for JadeServiceUsage.
	/// </summary>
	public class JadeServiceUsage : APClass
	{
		public JadeServiceUsage(string name, string guid, IElement traceParent) : base(name, guid, traceParent){}

		public override string GetPSMType(){return "JadeServiceUsage";}
	}
}
