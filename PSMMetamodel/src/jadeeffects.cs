using StarUML;

namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for JadeEffects.
	/// </summary>
	public class JadeEffects : APClass
	{
		/// <summary>
		/// Only sets the reported type name on top of APClass.
		/// </summary>
		public JadeEffects(string name, string guid, IElement traceParent) : base(name, guid, traceParent){}

		public override string GetPSMType(){return "JadeEffects";}
	}
}
