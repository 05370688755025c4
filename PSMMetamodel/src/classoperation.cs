/*
 * Describes an operation by name, return type and visibility, plus a table of its parameters keyed
 * by name; the shorter constructors chain down to the full one.
 */
using System.Collections;

namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for ClassOperation.
	/// </summary>
	public class ClassOperation
	{
		public string Name;
		public string ReturnType;
		public Hashtable Parameters;
		public string Visibility;

		/// <summary>
		/// Defaults through the chain are an empty return type, no parameters and "protected"
		/// visibility.
		/// </summary>
		public ClassOperation(string name) : this(name,"",null){}

		public ClassOperation(string name, string returnType) : this(name,returnType,null){}

		public ClassOperation(string name, string returnType, ClassAttribute[] parameters) : this(name,returnType,parameters,"protected"){}

		public ClassOperation(string name, string returnType, ClassAttribute[] parameters, string visibility)
		{
			Name = name;
			ReturnType = returnType;
			Parameters = new Hashtable();
			Visibility = visibility;
			if(parameters != null)
			{
				// Hashtable.Add throws on a repeated parameter name, unlike APClass's first-wins
				// rule.
				foreach(ClassAttribute param in parameters)
					Parameters.Add(param.Name,param);
			}
		}

	}
}
