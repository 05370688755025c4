/*
 * Models an agent as a class that also gathers its behavior fragments, the roles it plays, and the
 * services it uses and provides.
 */
using System.Collections;
using StarUML;

namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for JadeAgent.
	/// </summary>
	public class JadeAgent : APClass
	{
		public ArrayList Behaviors;
		public Hashtable PlayedRoles;
		public Hashtable UsedServices;
		public Hashtable ProvidedServices;

		public JadeAgent(string name, string guid, IElement traceParent) : base(name, guid, traceParent)
		{
			Behaviors = new ArrayList();
			PlayedRoles = new Hashtable();
			UsedServices = new Hashtable();
			ProvidedServices = new Hashtable();
		}

		public override string GetPSMType(){return "JadeAgent";}
		
		/// <summary>
		/// A plain list, so the same fragment can be added more than once.
		/// </summary>
		public void AddBehavior(JadeBehaviorFragment frag)
		{
			Behaviors.Add(frag);
		}

		/// <summary>
		/// Repeated role names are ignored, whereas the two service methods below use Hashtable.Add
		/// and throw on a repeated service name.
		/// </summary>
		public void AddPlayedRole(JadeEntityRole role)
		{
			if(!PlayedRoles.ContainsKey(role.Name))
				PlayedRoles.Add(role.Name,role);
		}

		public void AddUsedService(JadeServiceSpecification service)
		{
			UsedServices.Add(service.Name,service);
		}

		public void AddProvidedService(JadeServiceSpecification service)
		{
			ProvidedServices.Add(service.Name,service);
		}
	
	}
}
