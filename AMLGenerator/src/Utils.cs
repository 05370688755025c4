using System.Collections;
using System.Text;
using StarUML;

namespace AMLGenerator
{
	public class Utils
	{
		/// <summary>
		/// Makes a Java name of a model name: each character that cannot stand in a Java
		/// identifier becomes '_', and the dots between names stay.
		/// </summary>
		public static string GetSafeName(string name)
		{
			StringBuilder safeName = new StringBuilder(name);
			for (int i = 0; i < safeName.Length; i++)
				if (!char.IsLetterOrDigit(safeName[i]) && safeName[i] != '_' && safeName[i] != '$' && safeName[i] != '.')
					safeName[i] = '_';
			return safeName.ToString();
		}

		/// <summary>
		/// The classifier's own attributes, then those it inherits through its generalizations.
		/// </summary>
		public static IList GetAllAttributes(IUMLGeneralizableElement elem)
		{
			ArrayList attributes = new ArrayList();
			IUMLClassifier classifier = elem as IUMLClassifier;
			if (classifier == null)
				return attributes;

			for (int i = 0; i < classifier.GetAttributeCount(); i++)
				attributes.Add(classifier.GetAttributeAt(i));
			for (int i = 0; i < classifier.GetGeneralizationCount(); i++)
				attributes.AddRange(GetAllAttributes(classifier.GetGeneralizationAt(i).Parent));
			return attributes;
		}

		/// <summary>
		/// The classifier's own operations, then those it inherits through its generalizations.
		/// </summary>
		public static IList GetAllOperations(IUMLGeneralizableElement elem)
		{
			ArrayList operations = new ArrayList();
			IUMLClassifier classifier = elem as IUMLClassifier;
			if (classifier == null)
				return operations;

			for (int i = 0; i < classifier.GetOperationCount(); i++)
				operations.Add(classifier.GetOperationAt(i));
			for (int i = 0; i < classifier.GetGeneralizationCount(); i++)
				operations.AddRange(GetAllOperations(classifier.GetGeneralizationAt(i).Parent));
			return operations;
		}

		/// <summary>
		/// The participant at the association's other end from the element.
		/// </summary>
		public static IElement GetOtherEnd(IUMLAssociation assoc, IElement element)
		{
			IUMLClassifier first = assoc.GetConnectionAt(0).Participant;
			if (first.GetGuid() == element.GetGuid())
				return assoc.GetConnectionAt(1).Participant;
			return first;
		}
	}
}
