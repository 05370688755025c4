/*
 * Turns StarUML model elements into Jade patterns. It dispatches on each element's stereotype name
 * to a recognizer, which checks the element's UML kind and builds the matching pattern object, or
 * throws WrongStereotypeApplicationException when the stereotype sits on the wrong kind.
 * Relationship stereotypes such as play, hosting, provides and uses, and plain associations,
 * mostly link patterns already built and return null; they look those patterns up through the
 * shared recognitor by their model element. Those links therefore work only if the participating
 * classifiers, ports and attributes were recognized earlier. Agents, interaction protocols,
 * interactions and message handlers go to separate pattern definitions that share the same
 * recognitor.
 */
using System;
using System.Collections;

using AMLGenerator;
using PSMMetamodel;

using StarUML;

namespace JadeGenerator
{
	/// <summary>
	/// Stereotype-driven recognizer for Jade elements; RecognizePattern is the entry point and the
	/// other public methods are its per-stereotype handlers.
	/// </summary>
	public class JadePatternDefinition : PatternDefinition
	{
		/// <summary>
		/// Lookup from model elements to the patterns already produced for them, shared with every
		/// delegated pattern definition. The parameterless constructor leaves it null, so the
		/// lookups below then throw NullReferenceException.
		/// </summary>
		public PatternRecognitor recognitor;

		public JadePatternDefinition()
		{
		}

		public JadePatternDefinition(PatternRecognitor recognitor)
		{
			this.recognitor = recognitor;
		}

		/// <summary>
		/// Returns the pattern for one element, or null when the element only links existing
		/// patterns or matches nothing. A stereotype on the wrong element kind can still count as
		/// recognized with no pattern: "hosting" on a plain class leaves patternResult null and
		/// recognized true, so the classifier branch below turns it into a plain APClass.
		/// </summary>
		public override Pattern RecognizePattern(IElement elem)
		{
			Pattern patternResult = null;
			
			bool recognized = true;

			// Only extensible models carry a stereotype name; every other element goes straight to
			// the fallback chain.
			if (elem is IExtensibleModel)
			{
				switch ((elem as IExtensibleModel).StereotypeName)
				{
						#region Agency metamodel
					case "agent":
						patternResult = RecognizeAgent(elem as IExtensibleModel);
						break;
					case "behavior fragment":
						patternResult = RecognizeBehaviorFragment(elem as IExtensibleModel);
						break;
					case "entity role":
						patternResult = RecognizeEntityRole(elem as IExtensibleModel);
						break;
					case "play":
						patternResult = RecognizePlayAssociation(elem as IExtensibleModel);
						break;
					case "IP":
						patternResult = RecognizeInteractionProtocol(elem as IExtensibleModel);
						break;
					case "resource":
						patternResult = RecognizeResourceType(elem as IExtensibleModel);
						break;
					case "agent execution environment":
						patternResult = RecognizeAgentExecutionEnvironment(elem as IExtensibleModel);
						break;
					case "hosting":
						// A hosting association links an existing container and agent; a hosting
						// attribute yields null, because hosting attributes are read when their
						// node is recognized as an execution environment.
						if (elem is IUMLAssociation)
						{
							patternResult = RecognizeHostingAssociation(elem as IExtensibleModel);
						}
						else if (elem is IUMLAttribute)
						{
							patternResult = RecognizeHostingProperty(elem as IExtensibleModel);
						}
						break;
						#endregion
						#region Ontology package
					case "ontology":
						patternResult = RecognizeOntology(elem as IExtensibleModel);
						break;
					case "oclass":
						patternResult = RecognizeOntologyClass(elem as IExtensibleModel);
						break;
					case "outility":
						patternResult = RecognizeOntologyUtility(elem as IExtensibleModel);
						break;
						#endregion
						#region Communication package			
					case "communication":
						patternResult = RecognizeCommunicationMessage(elem as IExtensibleModel);
						break;
					case "cm payload":
						patternResult = RecognizeCommunicationMessagePayload(elem as IExtensibleModel);
						break;
						#endregion
						#region Service package
					case "service specification":
						patternResult = RecognizeServiceSpecification(elem as IExtensibleModel);
						break;
					case "service protocol":
						patternResult = RecognizeServiceProtocol(elem as IExtensibleModel);
						break;
					case "serviced":
						// Other element kinds carrying "serviced" get no pattern here.
						if (elem is IUMLAttribute)
						{
							patternResult = RecognizeServicedProperty(elem as IExtensibleModel);
						}
						else if (elem is IUMLPort)
						{
							patternResult = RecognizeServicedPort(elem as IExtensibleModel);
						}
						break;
					case "provides":
						patternResult = RecognizeServiceProvision(elem as IExtensibleModel);
						break;
					case "uses":
						patternResult = RecognizeServiceUsage(elem as IExtensibleModel);
						break;
						#endregion
						#region Environment package
					case "PerceptorType":
						patternResult = RecognizePerceptorType(elem as IExtensibleModel);
						break;
					case "Perceptor":
						patternResult = RecognizePerceptor(elem as IExtensibleModel);
						break;
					case "Percieves":
						patternResult = RecognizePercieves(elem as IExtensibleModel);
						break;
					case "EffectorType":
						patternResult = RecognizeEffectorType(elem as IExtensibleModel);
						break;
					case "Effector":
						patternResult = RecognizeEffector(elem as IExtensibleModel);
						break;
					case "Effects":
						patternResult = RecognizeEffects(elem as IExtensibleModel);
						break;
						#endregion	
					// Unknown stereotype names, including an empty one, fall through to the
					// fallback chain below.
					default:
						recognized = false;
						break;
				}
			}
			else
				recognized = false;

			// Reached when no stereotype case matched, or the element is not an IExtensibleModel.
			// Interaction instance sets and collaboration instances are handed to their own
			// pattern definitions; untagged packages yield no pattern. A recognized element that is
			// not a classifier, such as an ontology package or a play association, keeps its pattern.
			if (!recognized && elem is IUMLInteractionInstanceSet)
			{
				patternResult = RecognizeInteraction(elem as IUMLInteractionInstanceSet);
			}
			else if (!recognized && elem is IUMLInstance
				&& (elem as IUMLInstance).CollaborationInstanceSet != null)
			{
				patternResult = RecognizeMessageHandler(elem as IUMLInstance);
			}
			else if (!recognized && elem is IUMLPackage)
			{
				patternResult = null;
			}
			else if (elem is IUMLClassifier)
			{
				// This branch has no recognized check, so it also runs for stereotyped classifiers
				// such as agents and entity roles and adds the classifier's attributes and
				// operations to their pattern. A classifier whose stereotype gave no pattern, or
				// that has none, becomes a plain APClass.
				if (patternResult != null)
				{
					PSMUtils.AddAttributesToPSMClass(patternResult as APClass, elem as IUMLGeneralizableElement);
					PSMUtils.AddOperationsToPSMClass(patternResult as APClass, elem as IUMLGeneralizableElement);
				}
				else
					patternResult = RecognizeAPClass(elem as IUMLClassifier);
			}
			else if (!recognized && elem is IUMLAssociation)
			{
				// An unstereotyped association is used only for its side effect of attaching a
				// behavior fragment to an agent.
				patternResult = null;
				RecognizeAssociation(elem as IUMLAssociation);
			}
			else if (!recognized) {
				// Anything else unmatched produces no pattern.
				patternResult = null;
			}

			return patternResult;
		}

		#region Agency metamodel recognizers

		/// <summary>
		/// A new AgentPatternDefinition is built per call, sharing this recognitor.
		/// </summary>
		public Pattern RecognizeAgent(IExtensibleModel agentElem)
		{
			AgentPatternDefinition definition = new AgentPatternDefinition(recognitor);
			return definition.RecognizeAgent(agentElem);
		}

		/// <summary>
		/// A behavior fragment is filled exactly like an entity role: attributes, operations and
		/// the behaviors found by the agent recognizer.
		/// </summary>
		public Pattern RecognizeBehaviorFragment(IExtensibleModel extElem)
		{
			JadeBehaviorFragment result = new JadeBehaviorFragment(extElem.Name, extElem.GetGuid(), extElem);

			RecognizeEntityRole(extElem, result);

			return result;
		}

		// Extelem contains PSM elements from classifier (attributes and operations)
		public void RecognizeEntityRole(IExtensibleModel extElem, JadeEntityRole role)
		{
			// These casts throw InvalidCastException unless the element is a generalizable
			// element.
			PSMUtils.AddAttributesToPSMClass(role, (IUMLGeneralizableElement)extElem);
			PSMUtils.AddOperationsToPSMClass(role, (IUMLGeneralizableElement)extElem);

			// The same element is also run through the agent recognizer, and the behaviors of that
			// temporary agent become the role's specification; a result other than JadeAgent makes
			// this cast throw.
			JadeAgent fromAgent = (JadeAgent)RecognizeAgent(extElem);

			// The behavior list is copied into a typed array entry by entry; an entry that is not
			// a JadeBehaviorFragment throws, and an empty list gives an empty specification.
			object[] beh = fromAgent.Behaviors.ToArray();
			JadeBehaviorFragment[] behFrags = new JadeBehaviorFragment[beh.Length];
			for (int i=0; i<beh.Length; i++)
			{
				behFrags[i] = (JadeBehaviorFragment)beh[i];
			}
			role.SetSpecification(behFrags);
		}

		/// <summary>
		/// Entry point for "entity role": creates the role, then fills it through the overload
		/// above.
		/// </summary>
		public Pattern RecognizeEntityRole(IExtensibleModel extElem)
		{
			JadeEntityRole result = new JadeEntityRole(extElem.Name, extElem.GetGuid(), extElem);
			RecognizeEntityRole(extElem, result);

			return result;
		}

		/// <summary>
		/// Interaction protocols are recognized by their own pattern definition sharing this
		/// recognitor.
		/// </summary>
		public Pattern RecognizeInteractionProtocol(IExtensibleModel extElem)
		{
			InteractionProtocolPatternDefinition clientPattern =
				new InteractionProtocolPatternDefinition(recognitor);
			return clientPattern.RecognizePattern(extElem);
		}

		/// <summary>
		/// Returns a new play pattern, but its main effect is on the existing agent: it receives
		/// the role's operations and the role itself.
		/// </summary>
		public Pattern RecognizePlayAssociation(IExtensibleModel extElem)
		{
			Pattern patternResult = new JadePlayAssociation(extElem.Name, extElem.GetGuid(), extElem);

			// Primo to, co je asociace s << play >> tak bude return v kazdem pripade, takze zadny extElem kontrola neni potreba

			IUMLAssociation assoc = extElem as IUMLAssociation;

			// Only the first two association ends are read.
			IUMLClassifier part0 = assoc.GetConnectionAt(0).Participant;
			IUMLClassifier part1 = assoc.GetConnectionAt(1).Participant;

			JadeAgent agent = null;
			JadeEntityRole entRole = null;

			// Either end order is accepted: with part0 stereotyped "entity role" and part1
			// "agent", the second branch picks part1 as the agent.
			if (part0.StereotypeName == "agent" && part1.StereotypeName == "entity role")
			{
				// Both participants must already be recognized; a pattern of another type makes
				// these casts throw, and a missing one is caught by the check below.
				agent = (JadeAgent)recognitor.GetPatternByRepresentative(part0);
				entRole = (JadeEntityRole)recognitor.GetPatternByRepresentative(part1);
			}
			else if(part1.StereotypeName == "agent" && part0.StereotypeName == "entity role")
			{
				agent = (JadeAgent)recognitor.GetPatternByRepresentative(part1);
				entRole = (JadeEntityRole)recognitor.GetPatternByRepresentative(part0);
			}

			// Also thrown when neither stereotype pairing matches, because both variables then
			// stay null.
			if(agent == null || entRole == null)
				throw new Exception("Play association not between \"Agent\" and \"EntityRole\"");

			// Every operation of the played role is copied onto the agent.
			foreach(ClassOperation o in entRole.operations.Values)
				agent.AddOperation(o);

			agent.AddPlayedRole(entRole);

			return patternResult;
		}

		public Pattern RecognizeResourceType(IExtensibleModel extElem)
		{
			return new JadeResourceType(extElem.Name, extElem.GetGuid(), extElem);
		}

		/// <summary>
		/// Builds a container for an execution-environment node and collects the agents its hosting
		/// attributes point at.
		/// </summary>
		public Pattern RecognizeAgentExecutionEnvironment(IExtensibleModel extElem)
		{
			JadeAgentContainer patternResult;
			if (extElem is IUMLNode)
			{
				IUMLNode extNode = extElem as IUMLNode;
				patternResult = new JadeAgentContainer(extElem.Name, extElem.GetGuid(), extElem);
				IList attrs = AMLGenerator.Utils.GetAllAttributes(extNode);

				// The attribute list comes from AMLGenerator.Utils.GetAllAttributes; only
				// attributes stereotyped "hosting" are used, and their type is looked up as an
				// agent pattern.
				foreach (IUMLAttribute attr in attrs)
				{
					if (attr.StereotypeName == "hosting")
					{
						JadeAgent tempAgent = (JadeAgent)recognitor.GetPatternByRepresentative(attr.Type_);
						// A hosting attribute whose type has no recognized pattern is skipped; a
						// pattern that is not a JadeAgent makes the cast above throw.
						if (tempAgent != null)
							patternResult.AddHostedAgent(tempAgent);
					}
				}
			}
			else
			{
				throw new WrongStereotypeApplicationException("Stereotyp agent execution environment is used on other element than execution environment");
			}
			return patternResult;
		}

		/// <summary>
		/// Links an existing container and agent; always returns null, so the association itself
		/// gets no pattern.
		/// </summary>
		public Pattern RecognizeHostingAssociation(IExtensibleModel extElem)
		{
			if (extElem is IUMLAssociation)
			{
				IUMLAssociation assoc = extElem as IUMLAssociation;

				IUMLClassifier part0 = assoc.GetConnectionAt(0).Participant;
				IUMLClassifier part1 = assoc.GetConnectionAt(1).Participant;

				Pattern p0 = recognitor.GetPatternByRepresentative(part0);
				Pattern p1 = recognitor.GetPatternByRepresentative(part1);

				// Both ends are tried for each role: the container is taken from p0 first, the
				// agent from p1 first, so either end order works. If either is missing, nothing is
				// linked.
				JadeAgentContainer conElem = p0 as JadeAgentContainer;
				if (conElem == null)
					conElem = p1 as JadeAgentContainer;

				JadeAgent agentElem = p1 as JadeAgent;
				if (agentElem == null)
					agentElem = p0 as JadeAgent;

				if (conElem != null && agentElem != null)
				{
					conElem.AddHostedAgent(agentElem);
				}
			}
			else
			{
				// From RecognizePattern this is reached only for associations, so the throw
				// applies to direct callers.
				throw new WrongStereotypeApplicationException("Stereotyp hosting is used on other element than association or property");
			}
			return null;
		}

		/// <summary>
		/// Always null: hosting attributes take effect in RecognizeAgentExecutionEnvironment.
		/// </summary>
		public Pattern RecognizeHostingProperty(IExtensibleModel extElem)
		{
			return null;
		}
		#endregion

		#region Ontology package recognizers
		/// <summary>
		/// This and the ontology, communication, service and environment recognizers below check
		/// the element's UML kind, then wrap name, guid and element in a new pattern.
		/// </summary>
		public Pattern RecognizeOntology(IExtensibleModel extElem)
		{
			Pattern patternResult = null;
			if (extElem is IUMLPackage)
			{
				patternResult = new JadeOntology(extElem.Name, extElem.GetGuid(), extElem);
			}
			else
			{
				throw new WrongStereotypeApplicationException("Stereotyp Ontology is used on other element than package");
			}
			return patternResult;
		}

		public Pattern RecognizeOntologyClass(IExtensibleModel extElem)
		{
			Pattern patternResult;
			if (extElem is IUMLClass)
			{
				patternResult = new JadeOntologyClass(extElem.Name, extElem.GetGuid(), extElem);
			}
			else
			{
				throw new WrongStereotypeApplicationException("Ontology class should be used on Class element");
			}
			return patternResult;
		}

		public Pattern RecognizeOntologyUtility(IExtensibleModel extElem)
		{
			Pattern patternResult = null;
			if (extElem is IUMLClass)
			{
				patternResult = new JadeOntologyUtility(extElem.Name, extElem.GetGuid(), extElem);
			}
			else
			{
				throw new WrongStereotypeApplicationException("Ontology Utility stereotype should be used on class element");
			}
			return patternResult;
		}
		#endregion

		#region Communication package recognizers
		public Pattern RecognizeCommunicationMessage(IExtensibleModel extElem)
		{
			Pattern patternResult = null;
			// Both sequence messages and collaboration stimuli are accepted.
			if (extElem is IUMLMessage || extElem is IUMLStimulus)
			{
				patternResult = new JadeCommunicationMessage(extElem.Name, extElem.GetGuid(), extElem);
			}
			else
			{
				throw new WrongStereotypeApplicationException();
			}
			return patternResult;
		}

		public Pattern RecognizeCommunicationMessagePayload(IExtensibleModel extElem)
		{
			Pattern patternResult = null;
			if (extElem is IUMLClass)
			{
				patternResult = new JadeCommunicationMessagePayload(extElem.Name, extElem.GetGuid(), extElem);
			}
			else
			{
				throw new WrongStereotypeApplicationException();
			}
			return patternResult;
		}
		#endregion

		#region Service package recognizers
		public Pattern RecognizeServiceSpecification(IExtensibleModel extElem)
		{
			Pattern patternResult = null;
			if (extElem is IUMLClass)
			{
				patternResult = new JadeServiceSpecification(extElem.Name, extElem.GetGuid(), extElem);
			}
			else
			{
				throw new WrongStereotypeApplicationException();
			}
			return patternResult;
		}

		public Pattern RecognizeServiceProtocol(IExtensibleModel extElem)
		{
			Pattern patternResult = null;
			// A service protocol must be an interaction instance set.
			if (extElem is IUMLInteractionInstanceSet)
			{
				patternResult = new JadeServiceProtocol(extElem.Name, extElem.GetGuid(), extElem);
			}
			else
			{
				throw new WrongStereotypeApplicationException();
			}
			return patternResult;
		}

		/// <summary>
		/// Creates the serviced property and, when the attribute has a type, binds it to the agent
		/// pattern of that type.
		/// </summary>
		public Pattern RecognizeServicedProperty(IExtensibleModel extElem)
		{
			Pattern patternResult = null;

			if (extElem is IUMLAttribute)
			{
				patternResult = new JadeServicedProperty(extElem.Name, extElem.GetGuid(), extElem);

				if ((extElem as IUMLAttribute).Type_ != null)
				{
					// A typed pattern other than APClass makes this cast throw; an APClass that is
					// not a JadeAgent leaves the classifier null, which later makes provides and
					// uses skip this property.
					APClass pattern = (APClass)recognitor.GetPatternByRepresentative((extElem as IUMLAttribute).Type_);
					(patternResult as JadeServicedProperty).SetClassifier(pattern as JadeAgent);
				}
			}
			else
			{
				throw new WrongStereotypeApplicationException();
			}
			return patternResult;
		}

		/// <summary>
		/// Adds the port as an attribute of its owner's class pattern, then creates the serviced
		/// port bound like a serviced property.
		/// </summary>
		public Pattern RecognizeServicedPort(IExtensibleModel extElem)
		{
			Pattern patternResult = null;

			if (extElem is IUMLPort)
			{
				IUMLPort port = extElem as IUMLPort;

				// The owner must already be recognized as an APClass; a missing owner pattern
				// throws NullReferenceException on AddAttribute.
				APClass pattern = (APClass)recognitor.GetPatternByRepresentative(port.Owner);
				pattern.AddAttribute(new PSMMetamodel.ClassAttribute(port.Name
					, PSMUtils.GetTypeName(port), PSMUtils.GetVisibilityString(port.Visibility)));

				patternResult = new JadeServicedPort(extElem.Name, extElem.GetGuid(), extElem);

				if (port.Type_ != null)
				{
					APClass patternType = (APClass)recognitor.GetPatternByRepresentative(port.Type_);
					(patternResult as JadeServicedProperty).SetClassifier(patternType as JadeAgent);
				}
			}
			else
			{
				throw new WrongStereotypeApplicationException();
			}
			return patternResult;
		}

		/// <summary>
		/// Links service specifications to providers and always returns null.
		/// </summary>
		public Pattern RecognizeServiceProvision(IExtensibleModel extElem)
		{
			Pattern patternResult = null;

			//1) ServiceSpecification realizuje ServicedAttribute
			//2) Agent realizuje ServiceSpecification

			if (extElem is IUMLRealization)
			{
				IUMLRealization realization = extElem as IUMLRealization;
				// Here client holds the pattern of the realization's Supplier and supplier that of
				// its Client; the checks below use these names as assigned.
				Pattern client = recognitor.GetPatternByRepresentative(realization.Supplier);
				Pattern supplier = recognitor.GetPatternByRepresentative(realization.Client);

				// Case 1: the provided service goes to the agent bound to the serviced property,
				// and is skipped when that property has no classifier.
				if (client is JadeServiceSpecification
					&& supplier is JadeServicedProperty
					&& (supplier as JadeServicedProperty).Classifier != null)
				{
					(supplier as JadeServicedProperty).Classifier.AddProvidedService(client as JadeServiceSpecification);
				}

				// Case 2: an agent directly takes the specification as a provided service. The two
				// cases are checked independently.
				if (supplier is JadeAgent && client is JadeServiceSpecification)
				{
					(supplier as JadeAgent).AddProvidedService(client as JadeServiceSpecification);
				}
			}
			else
			{
				throw new WrongStereotypeApplicationException();
			}

			return patternResult;
		}

		/// <summary>
		/// Same two cases as provision, for the dependency's client using its supplier; always
		/// returns null.
		/// </summary>
		public Pattern RecognizeServiceUsage(IExtensibleModel extElem)
		{
			Pattern patternResult = null;

			if (extElem is IUMLDependency)
			{
				IUMLDependency dependency = extElem as IUMLDependency;
				Pattern client = recognitor.GetPatternByRepresentative(dependency.Client);
				Pattern supplier = recognitor.GetPatternByRepresentative(dependency.Supplier);

				bool clientAgent = (client is JadeAgent);
				bool supplierService = (supplier is JadeServiceSpecification);

				// A serviced property without a bound classifier adds nothing.
				if(supplierService && client is JadeServicedProperty
					&& (client as JadeServicedProperty).Classifier != null)
				{
					(client as JadeServicedProperty).Classifier.AddUsedService(supplier as JadeServiceSpecification);
				}

				if (clientAgent && supplierService)
				{
					(client as JadeAgent).AddUsedService(supplier as JadeServiceSpecification);
				}
			}
			else
			{
				throw new WrongStereotypeApplicationException();
			}

			return patternResult;
		}
		#endregion

		#region Environment package recognizers
		/// <summary>
		/// Perceptor and effector types must be classes, perceptors and effectors ports, and
		/// "Percieves" and "Effects" dependencies.
		/// </summary>
		public Pattern RecognizePerceptorType(IExtensibleModel extElem)
		{
			Pattern patternResult = null;
			if (extElem is IUMLClass)
			{
				patternResult = new JadePerceptorType(extElem.Name, extElem.GetGuid(), extElem);
			}
			else
			{
				throw new WrongStereotypeApplicationException();
			}
			return patternResult;
		}

		public Pattern RecognizePerceptor(IExtensibleModel extElem)
		{
			Pattern patternResult = null;
			if (extElem is IUMLPort)
			{
				patternResult = new JadePerceptor(extElem.Name, extElem.GetGuid(), extElem);
			}
			else
			{
				throw new WrongStereotypeApplicationException();
			}
			return patternResult;
		}

		public Pattern RecognizePercieves(IExtensibleModel extElem)
		{
			Pattern patternResult = null;
			if (extElem is IUMLDependency)
			{
				patternResult = new JadePercieves(extElem.Name, extElem.GetGuid(), extElem);
			}
			else
			{
				throw new WrongStereotypeApplicationException();
			}
			return patternResult;
		}

		public Pattern RecognizeEffectorType(IExtensibleModel extElem)
		{
			Pattern patternResult = null;
			if (extElem is IUMLClass)
			{
				patternResult = new JadeEffectorType(extElem.Name, extElem.GetGuid(), extElem);
			}
			else
			{
				throw new WrongStereotypeApplicationException();
			}
			return patternResult;
		}

		public Pattern RecognizeEffector(IExtensibleModel extElem)
		{
			Pattern patternResult = null;
			if (extElem is IUMLPort)
			{
				patternResult = new JadeEffector(extElem.Name, extElem.GetGuid(), extElem);
			}
			else
			{
				throw new WrongStereotypeApplicationException();
			}
			return patternResult;
		}

		public Pattern RecognizeEffects(IExtensibleModel extElem)
		{
			Pattern patternResult = null;
			if (extElem is IUMLDependency)
			{
				patternResult = new JadeEffects(extElem.Name, extElem.GetGuid(), extElem);
			}
			else
			{
				throw new WrongStereotypeApplicationException();
			}
			return patternResult;
		}
		#endregion

		#region Other recognizers
		/// <summary>
		/// Interaction instance sets without a matched stereotype are recognized by
		/// InteractionPatternDefinition.
		/// </summary>
		public Pattern RecognizeInteraction(IExtensibleModel extElem)
		{
			Pattern patternResult = null;
			if (extElem is IUMLInteractionInstanceSet)
			{
				InteractionPatternDefinition clientPattern =
					new InteractionPatternDefinition(recognitor);
				patternResult = clientPattern.RecognizePattern(extElem);
			}
			else
				throw new WrongStereotypeApplicationException();

			return patternResult;
		}

		/// <summary>
		/// Instances in a collaboration instance set are recognized by
		/// MessageHandlerPatternDefinition.
		/// </summary>
		public Pattern RecognizeMessageHandler(IExtensibleModel extElem)
		{
			Pattern patternResult = null;
			if (extElem is IUMLInstance)
			{
				MessageHandlerPatternDefinition clientPattern =
					new MessageHandlerPatternDefinition(recognitor);
				patternResult = clientPattern.RecognizePattern(extElem);
			}
			else
				throw new WrongStereotypeApplicationException();

			return patternResult;
		}

		/// <summary>
		/// Default pattern for classifiers: a plain class with the element's attributes and
		/// operations; a null element throws.
		/// </summary>
		public Pattern RecognizeAPClass (IUMLClassifier extElem)
		{
			APClass patternResult = null;

			if (extElem != null)
			{
				patternResult = new APClass(extElem.Name, extElem.GetGuid(), extElem);
				PSMUtils.AddAttributesToPSMClass(patternResult, extElem as IUMLGeneralizableElement);
				PSMUtils.AddOperationsToPSMClass(patternResult, extElem as IUMLGeneralizableElement);
			}
			else
				throw new WrongStereotypeApplicationException();

			return patternResult;
		}

		/// <summary>
		/// Attaches a behavior fragment to the agent at the other end of a plain association;
		/// always returns null.
		/// </summary>
		public Pattern RecognizeAssociation(IUMLAssociation assoc)
		{
			IUMLModelElement A = assoc.GetConnectionAt(0).Participant;
			IUMLModelElement B = assoc.GetConnectionAt(1).Participant;

			Pattern patternA = recognitor.GetPatternByRepresentative(A);
			Pattern patternB = recognitor.GetPatternByRepresentative(B);

			JadeAgent agent = null;
			JadeBehaviorFragment behFrag = null;

			// The B end is examined first and the A end second, so when both ends qualify, A's
			// pattern wins. Types are matched by their PSM type string, and an entity role is cast
			// to JadeAgent.
			if (patternB is PSMBase)
			{
				if ((patternB as PSMBase).GetPSMType() == "JadeAgent" ||
					(patternB as PSMBase).GetPSMType() == "JadeEntityRole")
					agent = (JadeAgent)patternB;

				if ((patternB as PSMBase).GetPSMType() == "JadeBehaviorFragment")
					behFrag = (JadeBehaviorFragment)patternB;
			}

			if (patternA is PSMBase)
			{
				if ((patternA as PSMBase).GetPSMType() == "JadeAgent" ||
					(patternA as PSMBase).GetPSMType() == "JadeEntityRole")
					agent = (JadeAgent)patternA;

				if ((patternA as PSMBase).GetPSMType() == "JadeBehaviorFragment")
					behFrag = (JadeBehaviorFragment)patternA;
			}

			// Example: A is a behavior fragment and B is an agent, so behFrag comes from A, agent
			// from B, and the agent gains the behavior. Two agents, or no fragment, link nothing.
			if (agent != null && behFrag != null)
				agent.AddBehavior(behFrag);

			return null;
		}
		#endregion
	}
}
