/*
 * Adds nothing to APClass except the type tag "JadeOntologyUtility", which GetPSMType reports.
 */
using StarUML;

namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for JadeOntologyUtility.
	/// </summary>
	public class JadeOntologyUtility : APClass
	{
		public JadeOntologyUtility(string name, string guid, IElement traceParent) : base(name, guid, traceParent){}

		public override string GetPSMType(){return "JadeOntologyUtility";}
	}
}
