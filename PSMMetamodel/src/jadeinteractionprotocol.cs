/*
 * Turns an interaction into a reusable protocol template: Instantiate clones it, then substitutes
 * parameter values into the copy, leaving the template unchanged. Participants match by their
 * Parent's name and messages by their own name.
 */
using System;
using System.Collections;
using StarUML;

namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for JadeInteractionProtocol.
	/// </summary>
	public class JadeInteractionProtocol : Interaction
	{
		public JadeInteractionProtocol(string name, string guid, IElement traceParent) : base(name, guid, traceParent){}

		/// <summary>
		/// Shares the given interaction's participant table by reference rather than copying it.
		/// </summary>
		public void SetIPSpecification(Interaction interaction)
		{
			this.InteractionParticipants = interaction.InteractionParticipants;
		}

		public override string GetPSMType(){return "JadeInteractionProtocol";}

		/// <summary>
		/// Hides Interaction.Clone; base.Clone() builds a temporary Interaction whose cloned
		/// participants the new protocol adopts.
		/// </summary>
		public JadeInteractionProtocol Clone()
		{
			JadeInteractionProtocol protocol = new JadeInteractionProtocol( this.Name, this.Guid, this.ModelRepresentative);
			protocol.Parent = this.Parent;
			protocol.SetIPSpecification(base.Clone());
			return protocol;
		}

		/// <summary>
		/// With {"Buyer": agentA, "request": "offer"}, participants whose Parent is named Buyer get
		/// agentA, and messages named request are renamed offer.
		/// </summary>
		public JadeInteractionProtocol Instantiate(Hashtable parameterValueCollection)
		{
			JadeInteractionProtocol newProtocol = this.Clone();
			foreach(string paramName in parameterValueCollection.Keys)
			{
				newProtocol.SubstituteParameter(paramName,parameterValueCollection[paramName]);
			}
			return newProtocol;
		}

		public void SubstituteParameter(string paramName, object param)
		{
			foreach(MessageHandlerBehavior part in this.InteractionParticipants.Values)
			{
				// This reads Parent from PSMBase, which Clone copies, and throws if Parent is null.
				if(part.Parent.Name == paramName && param is APClass)
					part.Parent = (APClass)param;
				// Values that are neither an APClass nor a string change nothing.
				foreach(Message msg in part.handledMessages)
					if(msg.name == paramName && param is string)
						msg.name = (string)param;
			}
		}
	}
}
