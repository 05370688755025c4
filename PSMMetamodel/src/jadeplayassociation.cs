/*
 * Adds nothing to APClass except the type tag "JadePlayAssociation", which GetPSMType reports.
 */
using StarUML;

namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for JadePlayAssociation.
	/// </summary>
	public class JadePlayAssociation : APClass
	{
		public JadePlayAssociation(string name, string guid, IElement traceParent) : base(name, guid, traceParent){}

		public override string GetPSMType(){return "JadePlayAssociation";}
	}
}
