/*
 * Adds nothing to APClass except the type tag "JadeServiceProtocol", which GetPSMType reports.
 */
using StarUML;

namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for JadeServiceProtocol.
	/// </summary>
	public class JadeServiceProtocol : APClass
	{
		public JadeServiceProtocol(string name, string guid, IElement traceParent) : base(name, guid, traceParent){}

		public override string GetPSMType(){return "JadeServiceProtocol";}
	}
}
