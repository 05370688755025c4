/*
 * Turns recognized model patterns into Java source for the JADE agent platform. Generate(Pattern)
 * and GenerateClass(Pattern) check each pattern's runtime type and hand it to a typed pair:
 * GenerateClass builds a JavaClass or FSDirectory object, and the matching Generate renders that
 * object with GetCode. Some builders start from another builder's result: message handlers start
 * from the behavior-fragment class, and services start from the role class. Generate()
 * concatenates the code for every recognized pattern and stores each pattern's text in
 * PatternOutput under its Guid. GenerateFS instead places each generated object in a directory
 * tree derived from the pattern's model path.
 */
using System;
using System.Collections;
using JavaBackend;
using AMLGenerator;
using StarUML;
using PSMMetamodel;

namespace JadeGenerator
{
	/// <summary>
	/// Summary description for JavaBackendGenerator.
	/// </summary>
	public class JavaBackendGenerator : BackendGenerator
	{
		public JavaBackendGenerator()
				{
				}
				public JavaBackendGenerator(AMLGenerator.Pattern[] recognizedPatterns)	:	base(recognizedPatterns)
						{
						}

		/// <summary>
		/// Copies the model class's name, package path, attributes and operations into a new
		/// JavaClass, adding each member under its own name; operations are given a null parameter
		/// list whatever the model declared.
		/// </summary>
		protected JavaBackend.JavaClass GetJavaClassFor(APClass ptrn)
								{
						JavaClass cls= new JavaClass(ptrn.GetName());
										cls.package=ptrn.GetPackagePath();
										foreach(PSMMetamodel.ClassAttribute att in ptrn.attributes.Values)
										{
										cls.attributes.Add(att.Name,new JavaBackend.ClassAttribute(att.Name,att.Type,att.Visibility));
										}
										foreach(PSMMetamodel.ClassOperation op in ptrn.operations.Values)
										{
										cls.operations.Add(op.Name,new JavaBackend.ClassOperation(op.Name,op.ReturnType,null,op.Visibility));
										}
										return cls;
								}
		public virtual string Generate(PSMMetamodel.JadeAgent agnt)
		{
				FSObject ptrnClass=GenerateClass(agnt);
				return ptrnClass.GetCode();

		}
		
		/// <summary>
		/// Builds a class extending Agent. Its setup body is assembled in steps: one addBehaviour
		/// per behavior, then the playedRoles map with one instance per played role, then the
		/// usedServices and providedServices maps. It also adds playRole, disposeRole,
		/// invokeService, provideService and a placeholder takeDown.
		/// </summary>
		public virtual FSObject GenerateClass(PSMMetamodel.JadeAgent agnt)
		{
				JavaClass cls= GetJavaClassFor(agnt);
				cls.package=agnt.GetPackagePath();
				cls.AddImport("jade.core");
				cls.AddImport("java.util");
				cls.AddParentClassName("Agent");

				// op collects setup statements through the rest of this method until it is
				// reassigned to takeDown further down.
				JavaBackend.ClassOperation op=new JavaBackend.ClassOperation("setup","void",null,"protected");
				op.body="";
				op.body+="// put agent initialization here"+JavaClass.LF;
				foreach(JadeBehaviorFragment behFrag in agnt.Behaviors)
				{
					// For a behavior whose fully qualified name is a.B, this appends
					// "addBehaviour(new a.B())" followed by JavaClass.ELLF.
					op.body+="addBehaviour(new "+behFrag.GetFullyQualifiedName()+"())"+JavaClass.ELLF;
				}

				cls.AddAttribute(new JavaBackend.ClassAttribute("playedRoles","HashMap"));

				JavaBackend.ClassAttribute[]	roleParameters={
							new JavaBackend.ClassAttribute("roleName","String")
							};

				// The generated playRole looks the role up in playedRoles by name, casts it to
				// amlextensions.Role and calls playBy with the agent.
				JavaBackend.ClassOperation playRole=new JavaBackend.ClassOperation("playRole","void",roleParameters);
				playRole.body="((amlextensions.Role)playedRoles.get(roleName)).playBy(this)"+JavaClass.ELLF;
				cls.AddOperation(playRole);

				
				// The same roleParameters array is passed to both playRole and disposeRole. Replacing
				// element 0 here gives disposeRole its own parameter object rather than sharing
				// playRole's.
				roleParameters[0]=new JavaBackend.ClassAttribute("roleName","String");
				JavaBackend.ClassOperation disposeRole=new JavaBackend.ClassOperation("disposeRole","void",roleParameters);
				disposeRole.body="((amlextensions.Role)playedRoles.get(roleName)).disposeFrom(this)"+JavaClass.ELLF;
				cls.AddOperation(disposeRole);
				
				// The map must be created before the put statements below are appended, since the
				// generated Java runs in this order.
				op.body+="playedRoles=new HashMap()"+JavaClass.ELLF;
				foreach(JadeEntityRole role in agnt.PlayedRoles.Values)
				{
						// For a role named Buyer whose qualified name is shop.Buyer, this emits
						// playedRoles.put("Buyer", new shop.Buyer()).
						op.body+="playedRoles.put(\""+role.Name+"\", new "+role.GetFullyQualifiedName()+"())"+JavaClass.ELLF;
				}

				cls.AddOperation(op);

				cls.AddAttribute(new JavaBackend.ClassAttribute("usedServices","HashMap"));
				cls.AddAttribute(new JavaBackend.ClassAttribute("providedServices","HashMap"));

				// These map creations land after the role puts but before the service puts added
				// in the loops below.
				op.body+="usedServices=new HashMap()"+JavaClass.ELLF;
				op.body+="providedServices=new HashMap()"+JavaClass.ELLF;

				foreach(PSMMetamodel.JadeServiceSpecification serv in agnt.UsedServices.Values)
				{
						op.body+="usedServices.put(\""+serv.Name+"\", new "+serv.GetFullyQualifiedName()+"())"+JavaClass.ELLF;
				}
				foreach(PSMMetamodel.JadeServiceSpecification serv in agnt.ProvidedServices.Values)
				{
						op.body+="providedServices.put(\""+serv.Name+"\", new "+serv.GetFullyQualifiedName()+"())"+JavaClass.ELLF;
				}

				JavaBackend.ClassAttribute[]	invokeServiceParameters={
							new JavaBackend.ClassAttribute("serviceName","String")
							};

				// The generated invokeService fetches the used service by name, calls
				// retrieveProvider and setInvoker on it, and only then schedules the service's
				// invoker behaviour on this agent.
				JavaBackend.ClassOperation invokeService=new JavaBackend.ClassOperation("invokeService","void",invokeServiceParameters,"public");
				invokeService.body="";
				invokeService.body+="amlextensions.Service currService"+JavaClass.ELLF;
				invokeService.body+="currService=((amlextensions.Service)usedServices.get(serviceName))"+JavaClass.ELLF;
				invokeService.body+="currService.retrieveProvider(this)"+JavaClass.ELLF;
				invokeService.body+="currService.setInvoker(this)"+JavaClass.ELLF;

				invokeService.body+="addBehaviour(currService.getInvokerBehaviour())"+JavaClass.ELLF;

				cls.AddOperation(invokeService);

				JavaBackend.ClassAttribute[]	provideServiceParameters={
							new JavaBackend.ClassAttribute("serviceName","String")
							};

				// The generated provideService fetches the provided service by name and calls
				// registerByAgent with this agent.
				JavaBackend.ClassOperation provideService=new JavaBackend.ClassOperation("provideService","void",provideServiceParameters,"public");
				provideService.body="";
				provideService.body+="amlextensions.Service currService"+JavaClass.ELLF;
				provideService.body+="currService=((amlextensions.Service)providedServices.get(serviceName))"+JavaClass.ELLF;
				provideService.body+="currService.registerByAgent(this)"+JavaClass.ELLF;

				cls.AddOperation(provideService);


				// From here op refers to a new takeDown operation, so text appended to op no
				// longer reaches setup.
				op=new JavaBackend.ClassOperation("takeDown","void",null,"protected");
				op.body="";
				op.body+="// put agent clean-up here";
				cls.AddOperation(op);

				return cls;
		}
		
		public virtual string Generate(PSMMetamodel.JadeEntityRole role)
		{
	FSObject ptrnClass=GenerateClass(role);
				return ptrnClass.GetCode();
		}
		
		/// <summary>
		/// The role class extends amlextensions.Role and gets a constructor: an operation named
		/// after the class with an empty return type. The constructor body adds one instance of
		/// each behavior fragment. A role with no behaviors gets an empty constructor body.
		/// </summary>
		public virtual FSObject GenerateClass(PSMMetamodel.JadeEntityRole role)
		{
				JavaBackend.JavaClass cls= new JavaBackend.JavaClass(role.Name);
				cls.package=role.GetPackagePath();
				cls.AddParentClassName("amlextensions.Role");
				JavaBackend.ClassOperation op=new JavaBackend.ClassOperation(cls.name,"",null,"public");
				op.body="";
				string behaviors="";

				foreach(JadeBehaviorFragment behFrag in role.Behaviors)
				{
					string behName=behFrag.GetFullyQualifiedName();
					behaviors+="addBehaviour(new "+behName+"())"+JavaClass.ELLF;
				}
				op.body=behaviors;
				cls.AddOperation(op);

				return cls;
		}
		
		public virtual string Generate(PSMMetamodel.JadeInteractionProtocol ip)
		{
				FSObject ptrnClass=GenerateClass(ip);
				return ptrnClass.GetCode();
		}

		/// <summary>
		/// The class carries only the protocol's name: no package, parent, imports or members.
		/// </summary>
		public virtual FSObject GenerateClass(PSMMetamodel.JadeInteractionProtocol ip)
		{
				JavaClass cls= new JavaBackend.JavaClass(ip.Name);
				return cls;
		}


		public virtual string Generate(PSMMetamodel.JadeBehaviorFragment frag)
		{
				FSObject ptrnClass=GenerateClass(frag);
				return ptrnClass.GetCode();
		}
		
		/// <summary>
		/// Builds a Behaviour subclass with a placeholder action and a done that returns true. As
		/// generated, the behavior therefore finishes after its first action call.
		/// </summary>
		public virtual FSObject GenerateClass(PSMMetamodel.JadeBehaviorFragment frag)
		{
				JavaBackend.JavaClass cls= GetJavaClassFor(frag);
				cls.package=frag.GetPackagePath();
				cls.AddImport("jade.core");
				cls.AddImport("jade.core.behaviours");
				cls.AddParentClassName("Behaviour");

				JavaBackend.ClassOperation action=new JavaBackend.ClassOperation("action","void",null,"public");
				action.body="";
				action.body+="// put behavior action here";
				cls.AddOperation(action);

				JavaBackend.ClassOperation done=new JavaBackend.ClassOperation("done","boolean",null,"public");
				done.body="";
				done.body+="// put condition when behavior is done here"+JavaClass.LF;
				done.body+="return true"+JavaClass.EL;
				cls.AddOperation(done);

				return cls;
		}

		/// <summary>
		/// Interactions produce no code: an empty string here, and null from the GenerateClass
		/// overload below.
		/// </summary>
		public virtual string Generate(PSMMetamodel.Interaction interaction)
		{
			return "";
		}

		public virtual FSObject GenerateClass(PSMMetamodel.Interaction interaction)
		{
			return null;
		}
		
		public virtual string Generate(PSMMetamodel.MessageHandlerBehavior msgHandler)
		{
				FSObject ptrnClass=GenerateClass(msgHandler);
				return ptrnClass.GetCode();
		}
		
		/// <summary>
		/// Starts from the behavior-fragment class and turns action into a state machine. It is a
		/// switch on stateNumber with one case per handled message, in list order. done becomes
		/// true once stateNumber reaches the number of cases.
		/// </summary>
		public virtual FSObject GenerateClass(PSMMetamodel.MessageHandlerBehavior msgHandler)
		{
				JavaBackend.JavaClass cls= (JavaBackend.JavaClass)GenerateClass( (JadeBehaviorFragment)msgHandler);
				JavaBackend.ClassOperation action=cls.GetOperation("action");
				
				// An exception while reading the package path is swallowed, leaving the package
				// the fragment builder already set.
				try
				{
						cls.package=msgHandler.GetPackagePath();
				}
				catch(Exception)
				{
				}
				
				cls.AddImport("jade.lang.acl");
				cls.AddImport("jade.core.behaviours");

				IEnumerator msgEnum=msgHandler.handledMessages.GetEnumerator();
				int index=0;

				// The attribute name carries the initializer text "= 0" along with the field name.
				cls.AddAttribute(new JavaBackend.ClassAttribute("stateNumber = 0","int"));
				cls.AddAttribute(new JavaBackend.ClassAttribute("msgTemplate","MessageTemplate"));
				cls.AddAttribute(new JavaBackend.ClassAttribute("msg","ACLMessage"));
				cls.AddAttribute(new JavaBackend.ClassAttribute("reply","ACLMessage"));

				string actionBody="";
				bool messageSent=false;
				// With no handled messages, no switch is emitted and action stays empty. index
				// then stays 0, so the generated done is true while stateNumber is 0.
				if(msgHandler.handledMessages.Count>0)
				{
					actionBody="switch (stateNumber) "+JavaClass.LF;
					actionBody+="{";
				}

				while(msgEnum.MoveNext())
				{
					PSMMetamodel.Message msg=(PSMMetamodel.Message)msgEnum.Current;

					actionBody+="case "+index+":"+JavaClass.LF;
					// The conversation id is the name of the collaboration instance set of the
					// handler's model instance. That instance is the IUMLInstance passed in at
					// recognition.
					string conv=((StarUML.IUMLInstance)msgHandler.ModelRepresentative).CollaborationInstanceSet.Name;
					if(msg.direction==MessageDirectionKind.send)
					{
						messageSent=true;
						actionBody+="msg=new ACLMessage()"+JavaClass.ELLF;
						actionBody+="msg.addReceiver("+msg.receiver.Name+".getAID())"+JavaClass.ELLF;
						actionBody+="msg.setContent(\""+msg.name+"\")"+JavaClass.ELLF;
						actionBody+="msg.setConversationId(\""+conv+"\")"+JavaClass.ELLF;
						// The reply-with tag is "cfp" plus the time at send, and the template
						// below matches replies in this conversation whose in-reply-to equals that
						// tag.
						actionBody+="msg.setReplyWith(\"cfp\" + System.currentTimeMillis())"+JavaClass.ELLF;
						actionBody+="myAgent.send(msg)"+JavaClass.ELLF;
						actionBody+="msgTemplate = MessageTemplate.and(MessageTemplate.MatchConversationId(\""+conv+"\"),\tMessageTemplate.MatchInReplyTo(msg.getReplyWith()))"+JavaClass.ELLF;

						actionBody+="stateNumber++"+JavaClass.ELLF;
					}
					else if(msg.direction==MessageDirectionKind.receive)
					{

						// A receive before any send has no reply tag to match, so its template
						// matches the conversation id alone. Once a send has occurred, later
						// receives reuse the template set by the most recent send.
						if(!messageSent)
						{
								actionBody+="msgTemplate = MessageTemplate.MatchConversationId(\""+conv+"\")"+JavaClass.ELLF;
						}
						// The generated receive does not wait: a null reply calls block() without
						// advancing stateNumber, so the same case runs again on the next action
						// call.
						actionBody+="reply = myAgent.receive(msgTemplate)"+JavaClass.ELLF;
						actionBody+="if (reply!=null)"+JavaClass.LF;
						actionBody+="{"+JavaClass.LF;
						actionBody+="//add message recieve handling here"+JavaClass.LF;
						actionBody+="stateNumber++"+JavaClass.ELLF;
						actionBody+="}"+JavaClass.LF;
						actionBody+="else"+JavaClass.LF;
						actionBody+="{"+JavaClass.LF;
						actionBody+="block()"+JavaClass.ELLF;
						actionBody+="}"+JavaClass.LF;
					}
					// Each case ends with break, so one state is handled per action call. For
					// example, messages [send, receive] give case 0 (send, then stateNumber 1) and
					// case 1 (receive), and index ends at 2.
					actionBody+="break"+JavaClass.ELLF;
					index++;
				}

				if(msgHandler.handledMessages.Count>0)
				{
					actionBody+="}";
				}

				action.body=actionBody;

				JavaBackend.ClassOperation done=cls.GetOperation("done");
				// index now equals the number of cases emitted, so done is true only after the
				// last case has advanced stateNumber.
				done.body="if (stateNumber=="+index+"){return true;}else{return false;}";

				return cls;
		}

		public virtual string Generate(PSMMetamodel.JadeServiceSpecification serviceSpec)
				{
						FSObject class_=GenerateClass(serviceSpec);
						return class_.GetCode();
				}

		/// <summary>
		/// A service is first built as a role, with a constructor that adds its behaviors. Its
		/// parent is then swapped for amlextensions.Service, and the constructor is extended to
		/// fill a ServiceDescription using the class name as both type and name.
		/// </summary>
		public virtual FSObject GenerateClass(PSMMetamodel.JadeServiceSpecification serviceSpec)
				{
											JavaClass cls= (JavaClass)GenerateClass( (JadeEntityRole)serviceSpec);
											cls.package=serviceSpec.GetPackagePath();
											cls.AddImport("jade.domain.FIPAAgentManagement");
											cls.parentClassNames.Clear();
											cls.AddParentClassName("amlextensions.Service");
											// Fetches the constructor that the role builder added
											// under the class name.
											JavaBackend.ClassOperation op=cls.GetOperation(cls.name);
											op.body+="serviceDescription=new ServiceDescription()"+JavaClass.ELLF;
											op.body+="serviceDescription.setType(\""+cls.name+"\")"+JavaClass.ELLF;
											op.body+="serviceDescription.setName(\""+cls.name+"\")"+JavaClass.ELLF;
											return cls;
				}

		public virtual string Generate(PSMMetamodel.JadeAgentContainer container)
		{
			FSObject pkgObj=GenerateClass(container);
			return pkgObj.GetCode();
		}
		
		/// <summary>
		/// A container becomes a directory named after it, holding one generated agent class per
		/// hosted agent.
		/// </summary>
		public virtual FSObject GenerateClass(PSMMetamodel.JadeAgentContainer container)
		{
			FSDirectory pkgDir=new FSDirectory(container.Name);
			foreach(JadeAgent agent in container.hostedAgents.Values)
			{
				pkgDir.Add(GenerateClass(agent));
			}
			return pkgDir;
		}

		/// <summary>
		/// Each pattern's code is appended in RecognizedPatterns order and also stored in
		/// PatternOutput keyed by the pattern's Guid.
		/// </summary>
		public override string Generate()
				{
						string outputCode="";

						FSDirectory fsd=new FSDirectory("generation");
						foreach(AMLGenerator.Pattern pattern in this.RecognizedPatterns.Values)
						{
							string ptrnCode=Generate(pattern);
							outputCode+=ptrnCode;
							PatternOutput.Add(pattern.Guid,ptrnCode);
							fsd.Add(GenerateClass(pattern));
						}
						return outputCode;
				}
		/// <summary>
		/// The pattern's model pathname is split on "::" into nested directories. For "::a::b::X",
		/// the leading empty segment is skipped, directories a and b are created, and the object is
		/// added to b. The last segment never becomes a directory. A null pathname, or one without
		/// "::", puts the object at the output root.
		/// </summary>
		public override FSDirectory GenerateFS()
				{
						FSDirectory outFS=new FSDirectory("output");
						foreach(AMLGenerator.Pattern pattern in this.RecognizedPatterns.Values)
						{
								FSObject lFSObject=GenerateClass(pattern);

								string pathOfPtrn=pattern.ModelRepresentative.Pathname;
								FSDirectory fsd=outFS;

								while(pathOfPtrn!=null&&pathOfPtrn.IndexOf("::")>=0)
								{
									string nextFd=pathOfPtrn.Substring(0,pathOfPtrn.IndexOf("::"));
									if(nextFd!="") //escaping the first empty string in the pathname
									{
										fsd=fsd.AddNewDirectory(nextFd);
									}
									pathOfPtrn=pathOfPtrn.Substring(pathOfPtrn.IndexOf("::")+2);
								}
								fsd.Add(lFSObject);
						}
						return outFS;
		}

						/// <summary>
						/// Subtypes are tested before their bases: MessageHandlerBehavior before
						/// JadeBehaviorFragment, JadeServiceSpecification before JadeEntityRole,
						/// and APClass last as the general case. Reordering the checks would send
						/// subtypes to the base builders. An unmatched type yields an empty string.
						/// </summary>
						public override string Generate(AMLGenerator.Pattern ptrn)
						{
								
								string code="";                                
								
								if (ptrn is PSMMetamodel.MessageHandlerBehavior)
								{
										code=Generate((PSMMetamodel.MessageHandlerBehavior)ptrn);
								}
								else if(ptrn is PSMMetamodel.JadeBehaviorFragment)
								{
										code=Generate((PSMMetamodel.JadeBehaviorFragment)ptrn);
								}
								else if(ptrn is PSMMetamodel.JadeServiceSpecification)
						{
								code=Generate((PSMMetamodel.JadeServiceSpecification)ptrn);
						}
						else if(ptrn is PSMMetamodel.JadeEntityRole)
						{
								code=Generate((PSMMetamodel.JadeEntityRole)ptrn);
						}
						else if(ptrn is PSMMetamodel.JadeAgent)
						{
							code=Generate((PSMMetamodel.JadeAgent)ptrn);
						}
						else if(ptrn is PSMMetamodel.JadeAgentContainer)
						{
							code=Generate((PSMMetamodel.JadeAgentContainer)ptrn);
						}
						else if(ptrn is PSMMetamodel.APClass)
						{
										JavaClass cls= GetJavaClassFor((PSMMetamodel.APClass)ptrn);
										code=cls.GetCode();
								}

								return code;

						}
						
						
						/// <summary>
						/// Uses the same type order as Generate(Pattern), and returns null when no
						/// branch matches.
						/// </summary>
						public virtual FSObject GenerateClass(AMLGenerator.Pattern ptrn)
						{
								
								FSObject ptrnClass=null;                                
								
								if (ptrn is PSMMetamodel.MessageHandlerBehavior)
								{
										ptrnClass=GenerateClass((PSMMetamodel.MessageHandlerBehavior)ptrn);
								}
								else if(ptrn is PSMMetamodel.JadeBehaviorFragment)
								{
										ptrnClass=GenerateClass((PSMMetamodel.JadeBehaviorFragment)ptrn);
								}
								else if(ptrn is PSMMetamodel.JadeServiceSpecification)
						{
							ptrnClass=GenerateClass((PSMMetamodel.JadeServiceSpecification)ptrn);
						}
						else if(ptrn is PSMMetamodel.JadeEntityRole)
						{
								ptrnClass=GenerateClass((PSMMetamodel.JadeEntityRole)ptrn);
						}
						else if(ptrn is PSMMetamodel.JadeAgent)
						{
							ptrnClass=GenerateClass((PSMMetamodel.JadeAgent)ptrn);
						}
						else if(ptrn is PSMMetamodel.JadeAgentContainer)
						{
							ptrnClass=GenerateClass((PSMMetamodel.JadeAgentContainer)ptrn);
						}
								else if(ptrn is PSMMetamodel.APClass)
						{
										JavaClass cls= GetJavaClassFor((PSMMetamodel.APClass)ptrn);
										ptrnClass=cls;
								}

								return ptrnClass;

						}
						
						
	}
}
