/*
 * Ties a class-level property to an agent as its classifier, set either by the four-argument
 * constructor or later through SetClassifier.
 */
using StarUML;

namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for JadeServicedProperty.
	/// </summary>
	public class JadeServicedProperty : APClass
	{
		public JadeAgent Classifier;

		public JadeServicedProperty(string name, string guid, IElement traceParent, JadeAgent classifier) : base(name, guid, traceParent)
		{
			Classifier = classifier;
		}

		/// <summary>
		/// Leaves Classifier null until SetClassifier is called.
		/// </summary>
		public JadeServicedProperty(string name, string guid, IElement traceParent) : base(name, guid, traceParent)
		{
		}

		public override string GetPSMType(){return "JadeServicedProperty";}

		public void SetClassifier(JadeAgent classifier)
		{
			Classifier = classifier;
		}
	}
}
