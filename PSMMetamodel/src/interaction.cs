/*
 * Models an interaction as a class holding its message-handler participants keyed by Guid, and can
 * copy itself together with fresh copies of those participants.
 */
using System;
using System.Collections;
using StarUML;


namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for Interaction.
	/// </summary>
	public class Interaction : APClass
	{
		public Hashtable InteractionParticipants;

		public Interaction(string name, string guid, IElement traceParent) : base(name, guid, traceParent)
		{
			InteractionParticipants = new Hashtable();
		}

		public override string GetPSMType(){return "Interaction";}

		/// <summary>
		/// Hashtable.Add throws if a participant with an equal Guid is already present.
		/// </summary>
		public void AddParticipant(MessageHandlerBehavior participant)
		{
			InteractionParticipants.Add(participant.Guid,participant);
		}

		/// <summary>
		/// Participants are cloned, so the copy's handlers can change without touching this one;
		/// Parent and PatternDefinition stay shared references.
		/// </summary>
		public Interaction Clone()
		{
			Interaction c = new Interaction(Name,Guid,ModelRepresentative);
			foreach(MessageHandlerBehavior part in InteractionParticipants.Values)
			{
				c.AddParticipant(part.Clone());
			}
			c.Parent = Parent;
			c.PatternDefinition = PatternDefinition;
			return c;
		}
	}
}
