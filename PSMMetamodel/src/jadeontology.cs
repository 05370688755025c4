using StarUML;

namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for JadeOntology.
	/// </summary>
	public class JadeOntology : APClass
	{
		/// <summary>
		/// Only sets the reported type name on top of APClass.
		/// </summary>
		public JadeOntology(string name, string guid, IElement traceParent) : base(name, guid, traceParent){}

		public override string GetPSMType(){return "JadeOntology";}
	}
}
