using StarUML;
using AMLGenerator;
using PSMMetamodel;

namespace JadeGenerator
{
	/// <summary>
	/// Summary description for AgentPatternDefinition.
	/// </summary>
	public class AgentPatternDefinition : PatternDefinition
	{
    /// <summary>
    /// Left null by the parameterless constructor; AddAgentBehaviors dereferences it, so use the
    /// other constructor when behaviors are needed.
    /// </summary>
    public PatternRecognitor recognitor;
    public AgentPatternDefinition(PatternRecognitor recognitor)
    {
      this.recognitor = recognitor;
    }

    public AgentPatternDefinition()
    {
    }

    public override Pattern RecognizePattern(IElement elem)
    {
			// Just check if the elemen is indeed an agent
      if (elem is IUMLClass)
				return RecognizeAgent((IExtensibleModel)elem);
      else
				return null;
    }

    /// <summary>
    /// Builds only the structural skeleton of the agent: name, guid, attributes and operations,
    /// with no behaviors attached.
    /// </summary>
    public Pattern RecognizeAgent(IExtensibleModel agentElem)
    {
      // This is just a skeleton agent with all attributes and operations. -- Not much behavior yet
      JadeAgent agentPattern = new JadeAgent(agentElem.Name, agentElem.GetGuid(), agentElem);
      PSMUtils.AddAttributesToPSMClass(agentPattern, (IUMLGeneralizableElement)agentElem);
      PSMUtils.AddOperationsToPSMClass(agentPattern, (IUMLGeneralizableElement)agentElem);

			return agentPattern;
    }

		protected void AddAgentBehaviors(JadeAgent agent, IUMLClassifier agentElem)
		{
			for (int i=0; i< agentElem.GetAssociationCount(); i++)
			{
				IUMLAssociationEnd assocEnd = agentElem.GetAssociationAt(i);
	      IUMLAssociation assoc = assocEnd.Association;

        // The agent may or may not be at the start of the relationship.
        bool agentIsStart = false;
        // Reference comparison against connection 0 decides direction; an agent at the start keeps
        // every associated behavior.
        if (assoc.GetConnectionAt(0) == (object)agentElem)
          agentIsStart = true;

				IElement otherEnd = Utils.GetOtherEnd(assoc, agentElem);
        // When the agent is not the start, an end stereotyped "agent" is skipped so another agent
        // is never taken as a behavior.
        if (agentIsStart || ((IExtensibleModel)otherEnd).StereotypeName != "agent")
        {
          Pattern part = this.recognitor.GetPatternByRepresentative(otherEnd);
          // Only recognized behavior fragments are added; other patterns or null are ignored.
          if (part is JadeBehaviorFragment)
            agent.AddBehavior((JadeBehaviorFragment)part);
        }
      }
    }
  }
}
