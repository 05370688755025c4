using StarUML;

namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for JadePerceptor.
	/// </summary>
	public class JadePerceptor : APClass
	{
		/// <summary>
		/// Only sets the reported type name on top of APClass.
		/// </summary>
		public JadePerceptor(string name, string guid, IElement traceParent) : base(name, guid, traceParent){}

		public override string GetPSMType(){return "JadePerceptor";}
	}
}
