/*
 * Adds nothing to APClass except the type tag "JadeServiceProvision", which GetPSMType reports.
 */
using StarUML;

namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for JadeServiceProvision.
	/// </summary>
	public class JadeServiceProvision : APClass
	{
		public JadeServiceProvision(string name, string guid, IElement traceParent) : base(name, guid, traceParent){}

		public override string GetPSMType(){return "JadeServiceProvision";}
	}
}
