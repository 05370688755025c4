using StarUML;

namespace AMLGenerator
{
	/// <summary>
	/// Recognizes one kind of pattern in the model.
	/// </summary>
	public abstract class PatternDefinition
	{
		/// <summary>
		/// Gives the pattern the element stands for, or null when it stands for none.
		/// </summary>
		public abstract Pattern RecognizePattern(IElement elem);
	}
}
