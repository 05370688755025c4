using StarUML;

namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for JadePercieves.
	/// </summary>
	public class JadePercieves : APClass
	{
		/// <summary>
		/// Only sets the reported type name on top of APClass.
		/// </summary>
		public JadePercieves(string name, string guid, IElement traceParent) : base(name, guid, traceParent){}

		public override string GetPSMType(){return "JadePercieves";}
	}
}
