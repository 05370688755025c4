/*
 * Adds nothing to APClass except the type tag "JadePerceptorType", which GetPSMType reports.
 */
using StarUML;

namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for JadePerceptorType.
	/// </summary>
	public class JadePerceptorType : APClass
	{
		public JadePerceptorType(string name, string guid, IElement traceParent) : base(name, guid, traceParent){}

		public override string GetPSMType(){return "JadePerceptorType";}
	}
}
