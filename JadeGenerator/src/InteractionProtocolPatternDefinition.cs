/*
 * Wraps a UML interaction instance set in a JadeInteractionProtocol. The protocol's specification
 * is the Interaction built for the same element by a fresh InteractionPatternDefinition that
 * shares this recognitor.
 */
using StarUML;
using AMLGenerator;
using PSMMetamodel;

namespace JadeGenerator
{
	/// <summary>
	/// Summary description for InteractionProtocolPatternDefinition.
	/// </summary>
	public class InteractionProtocolPatternDefinition : PatternDefinition
	{
    public PatternRecognitor recognitor;
    public InteractionProtocolPatternDefinition(PatternRecognitor recognitor)
    {
      this.recognitor = recognitor;
    }

    public InteractionProtocolPatternDefinition()
    {
    }

    public override Pattern RecognizePattern(IElement elem)
    {
			if (elem is IUMLInteractionInstanceSet)
        return RecognizeInteractionProtocol((IUMLInteractionInstanceSet)elem);
			else
        return null;
    }

    public Pattern RecognizeInteractionProtocol(IUMLInteractionInstanceSet ipElem)
    {
      JadeInteractionProtocol protocolPattern = new JadeInteractionProtocol(ipElem.Name, ipElem.GetGuid(), ipElem);

			InteractionPatternDefinition ipDef = new InteractionPatternDefinition(this.recognitor);

			// The parameter is already an interaction instance set, so the inner definition
			// returns an Interaction, not null, for a non-null element.
			protocolPattern.SetIPSpecification((Interaction)ipDef.RecognizePattern(ipElem));
			protocolPattern.PatternDefinition = this;

			return protocolPattern;
    }
  }
}
