/*
 * Roots the model: each element carries a name, an optional parent and a GetPSMType tag on top of
 * AMLGenerator.Pattern.
 */
using System;
using StarUML;
using AMLGenerator;

namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for PSMBase.
	/// </summary>
	public class PSMBase : AMLGenerator.Pattern
	{
		public string Name;
		public PSMBase Parent;

		public virtual string GetPSMType(){ return "PSMBase";}

		/// <summary>
		/// Base constructor
		/// </summary>
		public PSMBase() : base(null,null)
		{
		}

		public PSMBase(string name, string guid, IElement traceParent) : base(null, guid, traceParent)
		{		
			Name = name;
			Guid = guid;
			// A non-null traceParent that is not an IUMLElement makes this cast throw; afterwards
			// Elements holds only traceParent.
			ModelRepresentative = (IUMLElement)traceParent;
			Elements.Clear();
			Elements.Add(traceParent);
			
		}
	}
}
