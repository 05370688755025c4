// Stand-in for StarUML, the host program: the interfaces of its COM object model that the add-in
// calls, with only the members it calls. StarUML itself is not rebuilt; Model.cs holds plain
// in-memory classes that implement these interfaces.
namespace StarUML
{
	public enum UMLVisibilityKind { vkPublic, vkProtected, vkPrivate, vkPackage }

	public enum UMLParameterDirectionKind { pdkIn, pdkInout, pdkOut, pdkReturn }

	public interface IElement
	{
		string GetGuid();
		string GetClassName();
		bool IsKindOf(string ClassName);
	}

	public interface IView : IElement
	{
		IView ContainerView { get; }
		IView OwnerDiagramView { get; }
	}

	public interface IExtensibleModel : IElement
	{
		string Name { get; }
		string StereotypeName { get; }
	}

	public interface IUMLElement : IElement
	{
		string Pathname { get; }
		int GetViewCount();
		IView GetViewAt(int Index);
	}

	public interface IUMLModelElement : IUMLElement, IExtensibleModel
	{
		UMLVisibilityKind Visibility { get; }
	}

	public interface IUMLNamespace : IUMLModelElement
	{
		int GetOwnedElementCount();
		IUMLModelElement GetOwnedElementAt(int Index);
	}

	public interface IUMLPackage : IUMLNamespace { }

	public interface IUMLProject : IUMLNamespace
	{
		string Title { get; }
	}

	public interface IUMLGeneralization : IUMLModelElement
	{
		IUMLGeneralizableElement Parent { get; }
	}

	public interface IUMLGeneralizableElement : IUMLNamespace
	{
		int GetGeneralizationCount();
		IUMLGeneralization GetGeneralizationAt(int Index);
	}

	public interface IUMLClassifier : IUMLGeneralizableElement
	{
		int GetAttributeCount();
		IUMLAttribute GetAttributeAt(int Index);
		int GetOperationCount();
		IUMLOperation GetOperationAt(int Index);
		int GetAssociationCount();
		IUMLAssociationEnd GetAssociationAt(int Index);
		int GetOwnedPortCount();
		IUMLPort GetOwnedPortAt(int Index);
		int GetOwnedCollaborationInstanceSetCount();
		IUMLCollaborationInstanceSet GetOwnedCollaborationInstanceSetAt(int Index);
		int GetBehaviorCount();
		IElement GetBehaviorAt(int Index);
		int GetOwnedCollaborationCount();
		IElement GetOwnedCollaborationAt(int Index);
		int GetOwnedConnectorCount();
		IElement GetOwnedConnectorAt(int Index);
		int GetOwnerPartitionCount();
		IElement GetOwnerPartitionAt(int Index);
	}

	public interface IUMLClass : IUMLClassifier { }

	public interface IUMLNode : IUMLClassifier { }

	public interface IUMLStructuralFeature : IUMLModelElement
	{
		IUMLClassifier Type_ { get; }
		string TypeExpression { get; }
	}

	public interface IUMLAttribute : IUMLStructuralFeature { }

	public interface IUMLPort : IUMLStructuralFeature
	{
		IUMLClassifier Owner { get; }
	}

	public interface IUMLOperation : IUMLModelElement
	{
		int GetParameterCount();
		IUMLParameter GetParameterAt(int Index);
	}

	public interface IUMLParameter : IUMLModelElement
	{
		UMLParameterDirectionKind DirectionKind { get; }
		IUMLClassifier Type_ { get; }
		string TypeExpression { get; }
	}

	public interface IUMLAssociation : IUMLModelElement
	{
		IUMLAssociationEnd GetConnectionAt(int Index);
	}

	public interface IUMLAssociationEnd : IUMLModelElement
	{
		IUMLAssociation Association { get; }
		IUMLClassifier Participant { get; }
	}

	public interface IUMLRealization : IUMLModelElement
	{
		IUMLModelElement Client { get; }
		IUMLModelElement Supplier { get; }
	}

	public interface IUMLDependency : IUMLModelElement
	{
		IUMLModelElement Client { get; }
		IUMLModelElement Supplier { get; }
	}

	public interface IUMLMessage : IUMLModelElement { }

	public interface IUMLInstance : IUMLModelElement
	{
		IUMLClassifier Classifier { get; }
		IUMLCollaborationInstanceSet CollaborationInstanceSet { get; }
	}

	public interface IUMLObject : IUMLInstance { }

	public interface IUMLStimulus : IUMLModelElement
	{
		IUMLInstance Sender { get; }
		IUMLInstance Receiver { get; }
		string Branch { get; }
	}

	public interface IUMLCollaborationInstanceSet : IUMLModelElement
	{
		int GetParticipatingInstanceCount();
		IUMLInstance GetParticipatingInstanceAt(int Index);
		int GetParticipatingLinkCount();
		IElement GetParticipatingLinkAt(int Index);
		int GetInteractionInstanceSetCount();
		IUMLInteractionInstanceSet GetInteractionInstanceSetAt(int Index);
	}

	public interface IUMLInteractionInstanceSet : IUMLModelElement
	{
		int GetParticipatingStimulusCount();
		IUMLStimulus GetParticipatingStimulusAt(int Index);
		int GetBehaviorCount();
		IElement GetBehaviorAt(int Index);
		int GetFragmentCount();
		IUMLInteractionFragment GetFragmentAt(int Index);
	}

	public interface IUMLInteractionFragment : IUMLModelElement { }

	public interface IUMLCombinedFragment : IUMLInteractionFragment
	{
		int GetOperandCount();
		IElement GetOperandAt(int Index);
	}

	public interface IUMLStateMachine : IUMLModelElement
	{
		IUMLCompositeState Top { get; }
		int GetBehaviorCount();
		IElement GetBehaviorAt(int Index);
		int GetSubmachineStateCount();
		IElement GetSubmachineStateAt(int Index);
	}

	public interface IUMLActivityGraph : IUMLStateMachine { }

	public interface IUMLCompositeState : IUMLModelElement
	{
		int GetClassifierStateCount();
		IElement GetClassifierStateAt(int Index);
		int GetSubvertexCount();
		IElement GetSubvertexAt(int Index);
	}

	public interface IStarUMLApplication
	{
		IUMLProject GetProject();
	}

	public interface IStarUMLAddIn
	{
		void InitializeAddIn();
		void FinalizeAddIn();
		void DoMenuAction(int ActionID);
	}
}
