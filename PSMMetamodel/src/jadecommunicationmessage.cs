/*
 * Adds nothing to APClass except the type tag "JadeCommunicationMessage", which GetPSMType reports
 * for this element.
 */
using StarUML;

namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for JadeCommunicationMessage.
	/// </summary>
	public class JadeCommunicationMessage : APClass
	{
		public JadeCommunicationMessage(string name, string guid, IElement traceParent) : base(name, guid, traceParent){}

		public override string GetPSMType(){return "JadeCommunicationMessage";}
	}
}
