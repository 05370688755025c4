/*
 * Adds nothing to JadeServicedProperty except the type tag "JadeServicedPort", and passes both
 * constructor forms, with or without a classifier agent, straight through.
 */
using StarUML;

namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for JadeServicedPort.
	/// </summary>
	public class JadeServicedPort : JadeServicedProperty
	{
		public JadeServicedPort(string name, string guid, IElement traceParent, JadeAgent classifier) : base(name, guid, traceParent, classifier){}

		public JadeServicedPort(string name, string guid, IElement traceParent) : base(name, guid, traceParent){}

		public override string GetPSMType(){return "JadeServicedPort";}
	}
}
