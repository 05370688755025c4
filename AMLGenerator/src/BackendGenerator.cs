/*
 * Base for generators of code from recognized patterns: SetRecognizedPatterns clears
 * RecognizedPatterns and refills it by each pattern's Guid, a repeated Guid keeping the last
 * pattern.
 */
using System.Collections;

namespace AMLGenerator
{
	/// <summary>
	/// Turns recognized patterns into code.
	/// </summary>
	public abstract class BackendGenerator
	{
		/// <summary>
		/// Recognized patterns by Guid.
		/// </summary>
		public Hashtable RecognizedPatterns = new Hashtable();
		/// <summary>
		/// Filled by subclasses: after Generate, the tests find each pattern's code here under its
		/// Guid.
		/// </summary>
		public Hashtable PatternOutput = new Hashtable();

		public BackendGenerator()
		{
		}

		public BackendGenerator(Pattern[] recognizedPatterns)
		{
			SetRecognizedPatterns(recognizedPatterns);
		}

		public void SetRecognizedPatterns(Pattern[] recognizedPatterns)
		{
			RecognizedPatterns.Clear();
			foreach (Pattern pattern in recognizedPatterns)
				RecognizedPatterns[pattern.Guid] = pattern;
		}

		public abstract string Generate();

		public abstract FSDirectory GenerateFS();

		public abstract string Generate(Pattern ptrn);
	}
}
