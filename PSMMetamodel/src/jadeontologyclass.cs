/*
 * Adds nothing to APClass except the type tag "JadeOntologyClass", which GetPSMType reports.
 */
using StarUML;

namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for JadeOntologyClass.
	/// </summary>
	public class JadeOntologyClass : APClass
	{
		public JadeOntologyClass(string name, string guid, IElement traceParent) : base(name, guid, traceParent){}

		public override string GetPSMType(){return "JadeOntologyClass";}
	}
}
