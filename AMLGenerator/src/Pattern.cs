using System.Collections;
using StarUML;

namespace AMLGenerator
{
	/// <summary>
	/// What a pattern definition recognizes: the model elements it stands for, the first of them
	/// being its representative.
	/// </summary>
	public class Pattern
	{
		public string Guid;
		public IUMLElement ModelRepresentative;
		public ArrayList Elements;
		public PatternDefinition PatternDefinition;

		public Pattern(PatternDefinition definition, IElement[] elements)
		{
			PatternDefinition = definition;
			Elements = new ArrayList();
			if (elements != null && elements.Length > 0)
			{
				Elements.AddRange(elements);
				ModelRepresentative = elements[0] as IUMLElement;
				Guid = elements[0] == null ? null : elements[0].GetGuid();
			}
		}

		public Pattern(PatternDefinition definition, string guid, IElement modelRepresentative)
			: this(definition, new IElement[] { modelRepresentative })
		{
			Guid = guid;
		}

		/// <summary>
		/// The name of the model representative.
		/// </summary>
		public string GetName()
		{
			return ((IExtensibleModel)ModelRepresentative).Name;
		}
	}
}
