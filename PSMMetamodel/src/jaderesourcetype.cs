/*
 * Adds only the type tag "JadeResourceType"; containers host these keyed by Guid.
 */
using StarUML;

namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for JadeResourceType.
	/// </summary>
	public class JadeResourceType : APClass
	{
		public JadeResourceType(string name, string guid, IElement traceParent) : base(name, guid, traceParent){}

		public override string GetPSMType(){return "JadeResourceType";}
	}
}
