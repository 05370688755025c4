/*
 * Models a container as a class recording the agents and resource types it hosts, each table keyed
 * by the element's Guid.
 */
using System;
using System.Collections;
using StarUML;

namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for JadeAgentContainer.
	/// </summary>
	public class JadeAgentContainer : APClass
	{
		public Hashtable hostedAgents;
		public Hashtable hostedResources;
		
		public JadeAgentContainer(string name, string guid, IElement traceParent) : base(name, guid, traceParent)
		{	
			hostedAgents = new Hashtable();		
			hostedResources = new Hashtable();
		}

		/// <summary>
		/// Adding an agent whose Guid is already present throws from Hashtable.Add;
		/// AddHostedResource follows the same rule.
		/// </summary>
		public void AddHostedAgent(JadeAgent agent)
		{
			hostedAgents.Add(agent.Guid, agent);
		}

		public void AddHostedResource(JadeResourceType resource)
		{
			hostedResources.Add(resource.Guid,resource);
		}

		public override string GetPSMType(){return "JadeAgentContainer";}

	}
}
