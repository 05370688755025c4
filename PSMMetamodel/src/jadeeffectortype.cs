/*
 * Adds nothing to APClass except the type tag "JadeEffectorType", which GetPSMType reports.
 */
using StarUML;

namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for JadeEffectorType.
	/// </summary>
	public class JadeEffectorType : APClass
	{
		public JadeEffectorType(string name, string guid, IElement traceParent) : base(name, guid, traceParent){}

		public override string GetPSMType(){return "JadeEffectorType";}
	}
}
