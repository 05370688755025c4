/*
 * Makes a service specification an entity role, whose Name keys JadeAgent's used and provided
 * service tables.
 */
using StarUML;

namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for JadeServiceSpecification.
	/// </summary>
	public class JadeServiceSpecification : JadeEntityRole
	{
		public JadeServiceSpecification(string name, string guid, IElement traceParent) : base(name, guid, traceParent){}

		public override string GetPSMType(){return "JadeServiceSpecification";}
	}
}
