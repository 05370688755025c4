using System.Collections;
using System.Collections.Specialized;
using StarUML;

namespace AMLGenerator
{
	/// <summary>
	/// Offers model elements to its pattern definitions and keeps the recognized patterns by Guid,
	/// in recognition order.
	/// </summary>
	public class PatternRecognitor
	{
		private ArrayList patternDefinitions = new ArrayList();
		private OrderedDictionary recognizedPatterns = new OrderedDictionary();

		public void AddPatternDefinition(PatternDefinition definition)
		{
			patternDefinitions.Add(definition);
		}

		public void ClearPatternDefinitions()
		{
			patternDefinitions.Clear();
		}

		/// <summary>
		/// The first definition that returns a pattern wins; a null element keeps nothing.
		/// </summary>
		public void Recognize(IElement element)
		{
			if (element == null)
				return;

			foreach (PatternDefinition definition in patternDefinitions)
			{
				Pattern pattern = definition.RecognizePattern(element);
				if (pattern != null)
				{
					recognizedPatterns[pattern.Guid] = pattern;
					return;
				}
			}
		}

		public ICollection GetRecognizedPatterns()
		{
			return recognizedPatterns.Values;
		}

		public Pattern[] GetRecognizedPatternsArray()
		{
			Pattern[] patterns = new Pattern[recognizedPatterns.Count];
			recognizedPatterns.Values.CopyTo(patterns, 0);
			return patterns;
		}

		/// <summary>
		/// The kept pattern whose representative is the given element, compared by Guid.
		/// </summary>
		public Pattern GetPatternByRepresentative(IElement element)
		{
			if (element == null)
				return null;

			foreach (Pattern pattern in recognizedPatterns.Values)
				if (pattern.ModelRepresentative != null && pattern.ModelRepresentative.GetGuid() == element.GetGuid())
					return pattern;

			return null;
		}
	}
}
