/*
 * Holds a named member's type and visibility strings; operations reuse it for parameters, and
 * messages reuse it for senders and receivers.
 */
using System;

namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for ClassAttribute.
	/// </summary>
	public class ClassAttribute
	{
		public string Name;
		public string Type;
		public string Visibility;

		public ClassAttribute(string name, string type, string visibility)
		{
			Name = name;
			Type = type;
			Visibility = visibility;
		}

	}
}
