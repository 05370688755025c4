/*
 * Adds nothing to APClass except the type tag "JadeCommunicationMessagePayload", which GetPSMType
 * reports for this element.
 */
using StarUML;

namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for JadeCommunicationMessagePayload.
	/// </summary>
	public class JadeCommunicationMessagePayload : APClass
	{
		public JadeCommunicationMessagePayload(string name, string guid, IElement traceParent) : base(name, guid, traceParent){}

		public override string GetPSMType(){return "JadeCommunicationMessagePayload";}
	}
}
