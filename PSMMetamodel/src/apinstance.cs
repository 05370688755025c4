/*
 * Keeps APClass's tables and naming unchanged and only reports the type tag "APInstance", so
 * instances can be told apart from classes.
 */
using StarUML;
using AMLGenerator;

namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for APInstance.
	/// </summary>
	public class APInstance : APClass
	{
		public APInstance()
		{
		}

		public APInstance(string name, string guid, IElement traceParent) : base(name, guid, traceParent)
		{
			
		}

		public override string GetPSMType(){return "APInstance";}
	
	}
}
