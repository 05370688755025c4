using StarUML;

namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for JadeEffector.
	/// </summary>
	public class JadeEffector : APClass
	{
		/// <summary>
		/// Only sets the reported type name on top of APClass.
		/// </summary>
		public JadeEffector(string name, string guid, IElement traceParent) : base(name, guid, traceParent){}

		public override string GetPSMType(){return "JadeEffector";}
	}
}
