// Stand-in for StarUML, the host program: plain in-memory model elements and the application
// object, enough to build a model in code and hand it to the add-in. Each element's kind is its
// class name, and the kinds above it are its base classes.
using System;
using System.Collections;

namespace StarUML
{
	/// <summary>
	/// Like StarUML's COM application: every application object sees the one open project.
	/// </summary>
	public class StarUMLApplication : IStarUMLApplication
	{
		private static IUMLProject openProject;

		public static void OpenProject(IUMLProject project) { openProject = project; }

		public IUMLProject GetProject() { return openProject; }
	}

	public abstract class Element : IElement
	{
		/// <summary>
		/// A fresh guid is drawn for each element every time the model is built, so guids differ
		/// from run to run, unlike StarUML, where an element keeps the guid stored in its project
		/// file.
		/// </summary>
		private readonly string guid = Guid.NewGuid().ToString("N");

		public string GetGuid() { return guid; }

		public string GetClassName() { return GetType().Name; }

		/// <summary>
		/// Walks only the .NET base classes, not the implemented interfaces, so a UMLObject here,
		/// whose base class is UMLModelElement, is not a kind of "UMLInstance", unlike StarUML,
		/// where an object is an instance.
		/// </summary>
		public bool IsKindOf(string ClassName)
		{
			for (Type kind = GetType(); kind != typeof(object); kind = kind.BaseType)
				if (kind.Name == ClassName)
					return true;
			return false;
		}
	}

	public class UMLView : Element, IView
	{
		public IView ContainerView { get; }
		public IView OwnerDiagramView { get; }

		public UMLView(UMLElement model, IView ownerDiagramView, IView containerView)
		{
			OwnerDiagramView = ownerDiagramView;
			ContainerView = containerView;
			if (model != null)
				model.views.Add(this);
		}
	}

	public class UMLDiagramView : UMLView
	{
		public UMLDiagramView() : base(null, null, null) { }
	}

	public abstract class UMLElement : Element, IUMLElement
	{
		internal readonly ArrayList views = new ArrayList();

		public abstract string Pathname { get; }

		public int GetViewCount() { return views.Count; }

		public IView GetViewAt(int Index) { return (IView)views[Index]; }
	}

	public abstract class UMLModelElement : UMLElement, IUMLModelElement
	{
		private readonly UMLModelElement owner;

		public string Name { get; }
		public string StereotypeName { get; set; } = "";
		public UMLVisibilityKind Visibility { get; set; } = UMLVisibilityKind.vkPublic;

		protected UMLModelElement(UMLModelElement owner, string name)
		{
			this.owner = owner;
			Name = name;
		}

		public override string Pathname
		{
			get { return (owner == null || owner is IUMLProject ? "" : owner.Pathname) + "::" + Name; }
		}
	}

	public abstract class UMLNamespace : UMLModelElement, IUMLNamespace
	{
		internal readonly ArrayList ownedElements = new ArrayList();

		protected UMLNamespace(UMLNamespace owner, string name) : base(owner, name)
		{
			if (owner != null)
				owner.ownedElements.Add(this);
		}

		public int GetOwnedElementCount() { return ownedElements.Count; }

		public IUMLModelElement GetOwnedElementAt(int Index) { return (IUMLModelElement)ownedElements[Index]; }
	}

	public class UMLProject : UMLNamespace, IUMLProject
	{
		public string Title { get; }

		public UMLProject(string title) : base(null, title) { Title = title; }
	}

	public class UMLPackage : UMLNamespace, IUMLPackage
	{
		public UMLPackage(UMLNamespace owner, string name) : base(owner, name) { }
	}

	public abstract class UMLGeneralizableElement : UMLNamespace, IUMLGeneralizableElement
	{
		internal readonly ArrayList generalizations = new ArrayList();

		protected UMLGeneralizableElement(UMLNamespace owner, string name) : base(owner, name) { }

		public int GetGeneralizationCount() { return generalizations.Count; }

		public IUMLGeneralization GetGeneralizationAt(int Index) { return (IUMLGeneralization)generalizations[Index]; }
	}

	/// <summary>
	/// Behaviors, collaborations, connectors and partitions are kinds this stand-in does not
	/// build, so a classifier has none of them.
	/// </summary>
	public abstract class UMLClassifier : UMLGeneralizableElement, IUMLClassifier
	{
		internal readonly ArrayList attributes = new ArrayList();
		internal readonly ArrayList operations = new ArrayList();
		internal readonly ArrayList associations = new ArrayList();
		internal readonly ArrayList ports = new ArrayList();
		internal readonly ArrayList collaborationInstanceSets = new ArrayList();

		protected UMLClassifier(UMLNamespace owner, string name) : base(owner, name) { }

		public int GetAttributeCount() { return attributes.Count; }
		public IUMLAttribute GetAttributeAt(int Index) { return (IUMLAttribute)attributes[Index]; }
		public int GetOperationCount() { return operations.Count; }
		public IUMLOperation GetOperationAt(int Index) { return (IUMLOperation)operations[Index]; }
		public int GetAssociationCount() { return associations.Count; }
		public IUMLAssociationEnd GetAssociationAt(int Index) { return (IUMLAssociationEnd)associations[Index]; }
		public int GetOwnedPortCount() { return ports.Count; }
		public IUMLPort GetOwnedPortAt(int Index) { return (IUMLPort)ports[Index]; }
		public int GetOwnedCollaborationInstanceSetCount() { return collaborationInstanceSets.Count; }
		public IUMLCollaborationInstanceSet GetOwnedCollaborationInstanceSetAt(int Index) { return (IUMLCollaborationInstanceSet)collaborationInstanceSets[Index]; }
		public int GetBehaviorCount() { return 0; }
		public IElement GetBehaviorAt(int Index) { throw new ArgumentOutOfRangeException("Index"); }
		public int GetOwnedCollaborationCount() { return 0; }
		public IElement GetOwnedCollaborationAt(int Index) { throw new ArgumentOutOfRangeException("Index"); }
		public int GetOwnedConnectorCount() { return 0; }
		public IElement GetOwnedConnectorAt(int Index) { throw new ArgumentOutOfRangeException("Index"); }
		public int GetOwnerPartitionCount() { return 0; }
		public IElement GetOwnerPartitionAt(int Index) { throw new ArgumentOutOfRangeException("Index"); }
	}

	public class UMLClass : UMLClassifier, IUMLClass
	{
		public UMLClass(UMLNamespace owner, string name) : base(owner, name) { }
	}

	public class UMLNode : UMLClassifier, IUMLNode
	{
		public UMLNode(UMLNamespace owner, string name) : base(owner, name) { }
	}

	public class UMLGeneralization : UMLModelElement, IUMLGeneralization
	{
		public IUMLGeneralizableElement Parent { get; }

		public UMLGeneralization(UMLNamespace owner, UMLGeneralizableElement child, UMLGeneralizableElement parent) : base(owner, "")
		{
			Parent = parent;
			owner.ownedElements.Add(this);
			child.generalizations.Add(this);
		}
	}

	public abstract class UMLStructuralFeature : UMLModelElement, IUMLStructuralFeature
	{
		public IUMLClassifier Type_ { get; set; }
		public string TypeExpression { get; set; } = "";

		protected UMLStructuralFeature(UMLClassifier owner, string name) : base(owner, name) { }
	}

	public class UMLAttribute : UMLStructuralFeature, IUMLAttribute
	{
		public UMLAttribute(UMLClassifier owner, string name) : base(owner, name) { owner.attributes.Add(this); }
	}

	public class UMLPort : UMLStructuralFeature, IUMLPort
	{
		public IUMLClassifier Owner { get; }

		public UMLPort(UMLClassifier owner, string name) : base(owner, name)
		{
			Owner = owner;
			owner.ports.Add(this);
		}
	}

	public class UMLOperation : UMLModelElement, IUMLOperation
	{
		internal readonly ArrayList parameters = new ArrayList();

		public UMLOperation(UMLClassifier owner, string name) : base(owner, name) { owner.operations.Add(this); }

		public int GetParameterCount() { return parameters.Count; }

		public IUMLParameter GetParameterAt(int Index) { return (IUMLParameter)parameters[Index]; }
	}

	public class UMLParameter : UMLModelElement, IUMLParameter
	{
		public UMLParameterDirectionKind DirectionKind { get; set; } = UMLParameterDirectionKind.pdkIn;
		public IUMLClassifier Type_ { get; set; }
		public string TypeExpression { get; set; } = "";

		public UMLParameter(UMLOperation owner, string name) : base(owner, name) { owner.parameters.Add(this); }
	}

	public class UMLAssociation : UMLModelElement, IUMLAssociation
	{
		private readonly UMLAssociationEnd[] connections;

		public UMLAssociation(UMLNamespace owner, string name, UMLClassifier participant0, UMLClassifier participant1) : base(owner, name)
		{
			owner.ownedElements.Add(this);
			connections = new UMLAssociationEnd[] { new UMLAssociationEnd(this, participant0), new UMLAssociationEnd(this, participant1) };
		}

		public IUMLAssociationEnd GetConnectionAt(int Index) { return connections[Index]; }
	}

	public class UMLAssociationEnd : UMLModelElement, IUMLAssociationEnd
	{
		public IUMLAssociation Association { get; }
		public IUMLClassifier Participant { get; }

		public UMLAssociationEnd(UMLAssociation association, UMLClassifier participant) : base(association, "")
		{
			Association = association;
			Participant = participant;
			participant.associations.Add(this);
		}
	}

	public class UMLRealization : UMLModelElement, IUMLRealization
	{
		public IUMLModelElement Client { get; }
		public IUMLModelElement Supplier { get; }

		public UMLRealization(UMLNamespace owner, UMLModelElement client, UMLModelElement supplier) : base(owner, "")
		{
			Client = client;
			Supplier = supplier;
			owner.ownedElements.Add(this);
		}
	}

	public class UMLDependency : UMLModelElement, IUMLDependency
	{
		public IUMLModelElement Client { get; }
		public IUMLModelElement Supplier { get; }

		public UMLDependency(UMLNamespace owner, UMLModelElement client, UMLModelElement supplier) : base(owner, "")
		{
			Client = client;
			Supplier = supplier;
			owner.ownedElements.Add(this);
		}
	}

	/// <summary>
	/// Links are a kind this stand-in does not build, so a set has none.
	/// </summary>
	public class UMLCollaborationInstanceSet : UMLModelElement, IUMLCollaborationInstanceSet
	{
		internal readonly ArrayList instances = new ArrayList();
		internal readonly ArrayList interactions = new ArrayList();

		public UMLCollaborationInstanceSet(UMLClassifier owner, string name) : base(owner, name) { owner.collaborationInstanceSets.Add(this); }

		public int GetParticipatingInstanceCount() { return instances.Count; }
		public IUMLInstance GetParticipatingInstanceAt(int Index) { return (IUMLInstance)instances[Index]; }
		public int GetParticipatingLinkCount() { return 0; }
		public IElement GetParticipatingLinkAt(int Index) { throw new ArgumentOutOfRangeException("Index"); }
		public int GetInteractionInstanceSetCount() { return interactions.Count; }
		public IUMLInteractionInstanceSet GetInteractionInstanceSetAt(int Index) { return (IUMLInteractionInstanceSet)interactions[Index]; }
	}

	public class UMLObject : UMLModelElement, IUMLObject
	{
		public IUMLClassifier Classifier { get; }
		public IUMLCollaborationInstanceSet CollaborationInstanceSet { get; }

		public UMLObject(UMLCollaborationInstanceSet owner, string name, UMLClassifier classifier) : base(owner, name)
		{
			Classifier = classifier;
			CollaborationInstanceSet = owner;
			owner.instances.Add(this);
		}
	}

	/// <summary>
	/// Behaviors and fragments are kinds this stand-in does not build, so a set has none.
	/// </summary>
	public class UMLInteractionInstanceSet : UMLModelElement, IUMLInteractionInstanceSet
	{
		internal readonly ArrayList stimuli = new ArrayList();

		public UMLInteractionInstanceSet(UMLCollaborationInstanceSet owner, string name) : base(owner, name) { owner.interactions.Add(this); }

		public int GetParticipatingStimulusCount() { return stimuli.Count; }
		public IUMLStimulus GetParticipatingStimulusAt(int Index) { return (IUMLStimulus)stimuli[Index]; }
		public int GetBehaviorCount() { return 0; }
		public IElement GetBehaviorAt(int Index) { throw new ArgumentOutOfRangeException("Index"); }
		public int GetFragmentCount() { return 0; }
		public IUMLInteractionFragment GetFragmentAt(int Index) { throw new ArgumentOutOfRangeException("Index"); }
	}

	public class UMLStimulus : UMLModelElement, IUMLStimulus
	{
		public IUMLInstance Sender { get; }
		public IUMLInstance Receiver { get; }
		public string Branch { get; set; } = "";

		public UMLStimulus(UMLInteractionInstanceSet owner, string name, UMLObject sender, UMLObject receiver) : base(owner, name)
		{
			Sender = sender;
			Receiver = receiver;
			owner.stimuli.Add(this);
		}
	}
}
