/*
 * Base class for most model elements below: it adds name-keyed attribute and operation tables to
 * PSMBase and turns the traced UML element's path into dotted names. Both naming methods read
 * ModelRepresentative, so path-based results need the tracing constructor.
 */
using System;
using System.Collections;
using StarUML;
using AMLGenerator;

namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for APClass.
	/// </summary>
	public class APClass : PSMBase
	{
		public Hashtable attributes;
		public Hashtable operations;

		public APClass()
		{
			attributes = new Hashtable();
			operations = new Hashtable();
		}

		public APClass(string name, string guid, IElement traceParent) : base(name, guid, traceParent)
		{
			attributes = new Hashtable();
			operations = new Hashtable();
		}
		
		/// <summary>
		/// The first attribute added under a name wins; a later one with the same name is silently
		/// ignored, not swapped in.
		/// </summary>
		public void AddAttribute(ClassAttribute att)
		{
			if(!attributes.ContainsKey(att.Name))
				attributes.Add(att.Name,att);
		}

		/// <summary>
		/// Uses the same first-wins rule as AddAttribute, keyed by operation name.
		/// </summary>
		public void AddOperation(ClassOperation op)
		{
			if(!operations.ContainsKey(op.Name))
				operations.Add(op.Name,op);
		}

		public override string GetPSMType(){return "APClass";}
		
		/// <summary>
		/// "::Agents::Buyer" becomes "Agents::Buyer", then "Agents.Buyer", then the last segment is
		/// dropped to give "Agents"; with no representative the result is "".
		/// </summary>
		public string GetPackagePath()
		{
			IUMLElement umlElement = ModelRepresentative;

			if(umlElement == null){ return "";}

			string packageName = "";

			packageName = umlElement.Pathname;
			if(packageName.Substring(0,2) == "::")
				packageName = packageName.Substring(2); // this may not be the cleanest, but who cares
			packageName = packageName.Replace("::",".");

			// A path with no dot after position 0, such as "Buyer", is kept whole instead of being
			// trimmed.
			if(packageName.LastIndexOf(".") > 0)
				packageName = packageName.Substring(0,packageName.LastIndexOf("."));

			packageName = Utils.GetSafeName(packageName);

			return packageName;
		}

		/// <summary>
		/// Same steps as GetPackagePath but keeps the last segment: "::Agents::Buyer" gives
		/// "Agents.Buyer"; with no representative it returns Name.
		/// </summary>
		public string GetFullyQualifiedName()
		{
			IUMLElement umlElement = ModelRepresentative;

			if(umlElement == null){return Name;}

			string fullName = umlElement.Pathname;
			if(fullName.Substring(0,2) == "::")
				fullName = fullName.Substring(2); // this may not be the cleanest, but who cares
			fullName = fullName.Replace("::",".");

			fullName = Utils.GetSafeName(fullName);

			return fullName;
		}

	}
}
