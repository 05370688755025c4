/*
 * Turns a UML interaction instance set into an Interaction pattern whose participants are the
 * message-handler behaviors already recognized for the instances that send or receive its stimuli.
 * RecognizeInteraction builds the pattern. RecognizeMessageBehaviors collects each distinct sender
 * and receiver and looks up its pattern through the shared recognitor. For each handler found,
 * AddMessagesToMessageHandler records every stimulus it takes part in. The recognitor must come
 * from the constructor that takes it, since the parameterless one leaves it null.
 */
using StarUML;
using AMLGenerator;
using PSMMetamodel;
using System.Collections;

namespace JadeGenerator
{
	/// <summary>
	/// Summary description for InteractionPatternDefinition.
	/// </summary>
	public class InteractionPatternDefinition : PatternDefinition
	{
    public PatternRecognitor recognitor;
    public InteractionPatternDefinition(PatternRecognitor recognitor)
    {
      this.recognitor = recognitor;
    }

    public InteractionPatternDefinition()
    {
    }

    /// <summary>
    /// Returns null for any element that is not an interaction instance set, so callers can offer
    /// every model element.
    /// </summary>
    public override Pattern RecognizePattern(IElement elem)
    {
			if (elem is IUMLInteractionInstanceSet)
				return RecognizeInteraction((IUMLInteractionInstanceSet)elem);
      else
				return null;
    }

    public Pattern RecognizeInteraction(IUMLInteractionInstanceSet ipElem)
    {
      // The behavior of the interaction participants will be analyzed during 
      // transformation of the using collaboration.
			Interaction interactionPattern = new Interaction(ipElem.Name, ipElem.GetGuid(), ipElem);
			RecognizeMessageBehaviors(ipElem, interactionPattern);

			interactionPattern.PatternDefinition = this;
      return interactionPattern;
    }

    protected void RecognizeMessageBehaviors(IUMLInteractionInstanceSet ipElem, Interaction interaction)
    {
			// Want to only recognize behavior of model instances (which implies agents)
      Hashtable modelElements = new Hashtable();

			for (int i=0; i<ipElem.GetParticipatingStimulusCount(); i++)
			{
				IUMLStimulus stimulus = ipElem.GetParticipatingStimulusAt(i);
        // Keyed by guid so an instance in several stimuli is handled once; three stimuli A->B,
        // B->A, A->C give three entries A, B, C.
        if (!modelElements.ContainsKey(stimulus.Sender.GetGuid()))
          modelElements.Add(stimulus.Sender.GetGuid(), stimulus.Sender);
        if (!modelElements.ContainsKey(stimulus.Receiver.GetGuid()))
          modelElements.Add(stimulus.Receiver.GetGuid(), stimulus.Receiver);
      }

			// A null lookup just skips the instance, but a recognized pattern of another type
			// makes the cast throw InvalidCastException.
			foreach (IUMLInstance element in modelElements.Values)
			{
				MessageHandlerBehavior behavior = (MessageHandlerBehavior)this.recognitor.GetPatternByRepresentative(element);
				if (behavior != null)
				{
					AddMessagesToMessageHandler(ipElem, behavior);
					interaction.AddParticipant(behavior);
				}
			}
    }

    public void AddMessagesToMessageHandler(IUMLInteractionInstanceSet intrElem, MessageHandlerBehavior msgHandler)
    {
      // The handler is matched to stimulus ends by guid, not by object identity.
      IUMLElement msgElem = msgHandler.ModelRepresentative;

			for (int i=0; i<intrElem.GetParticipatingStimulusCount(); i++)
			{
				IUMLStimulus stimulus = intrElem.GetParticipatingStimulusAt(i);

        // Flow stays empty when the handler is neither end, and such stimuli are skipped. If it is
        // both sender and receiver, send wins because it is checked first.
        string flow = "";
        if (stimulus.Sender.GetGuid() == msgElem.GetGuid())
          flow = MessageDirectionKind.send;
        else if (stimulus.Receiver.GetGuid() == msgElem.GetGuid())
          flow = MessageDirectionKind.receive;

        if (flow != "")
        {
          ClassAttribute senderAttrib = null;
					ClassAttribute receiverAttrib = null;

					// An end without a classifier is typed as "Agent"; otherwise it takes its
					// classifier's fully qualified name.
					if (stimulus.Sender.Classifier != null)
            senderAttrib = new ClassAttribute(stimulus.Sender.Name, PSMUtils.GetFullyQualifiedTypeName(stimulus.Sender.Classifier), PSMUtils.GetVisibilityString(stimulus.Sender.Visibility));
          else
            senderAttrib = new ClassAttribute(stimulus.Sender.Name, "Agent", PSMUtils.GetVisibilityString(stimulus.Sender.Visibility));

          if (stimulus.Receiver.Classifier != null)
            receiverAttrib = new ClassAttribute(stimulus.Receiver.Name, PSMUtils.GetFullyQualifiedTypeName(stimulus.Receiver.Classifier), PSMUtils.GetVisibilityString(stimulus.Receiver.Visibility));
          else
            receiverAttrib = new ClassAttribute(stimulus.Receiver.Name, "Agent", PSMUtils.GetVisibilityString(stimulus.Receiver.Visibility));

          // One message is added per stimulus involving the handler. For handler A and stimuli
          // A->B, B->A and C->D, A gets a send, a receive and nothing for the third.
          msgHandler.AddMessage(stimulus.Name, stimulus.Branch, flow, senderAttrib, receiverAttrib);
        }
      }
    }
  }
}
