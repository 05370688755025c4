/*
 * Walks a StarUML model breadth-first from a root element and hands out each distinct element once
 * through HasNext and GetNext. The constructor seeds a queue with the root and its views. Each
 * GetNext call dequeues the next entry and skips any element whose GUID is already in the visited
 * table. It then queues that element's children and views and records its GUID. Duplicates are
 * filtered only when dequeued, so the queue can hold one element several times, and GetNext can
 * return null even after HasNext returned true.
 */
using System;
using StarUML;
using System.Collections;

namespace ModelBrowser_StarUML
{
	/// <summary>
	/// Breadth-wise traversing algorithm of StarUML Model
	///
	/// Queue is used (instead of stack) so traversing
	/// is done breadthwise.
	///
	/// Model Browser algorithm:
	///	Set queue with topElement (root of model)
	/// 
	/// While there are more elements on queue,
	///	dequeue an element (CurrentElement)
	///	Make sure dequeue element is not null
	///
	///	While element is already existing on visitedElements hashtable
	///	Dequeue queue
	///	EndWhile
	///
	///	If element is not null
	///	Enqueue all child elements of element (check IUMLNamespace and IUMLClassifier)
	///		(refer to enqueueChildrenOfElement method)
	///	Enqueue views of the element
	///	Insert element to visitedElement
	///	EndIf
	/// EndWhile
	/// 
	/// </summary>
	public class ModelBrowser : IDisposable
	{
		/// <summary>Current element</summary>
		private IElement owner;

		/// <summary>Current owned element index</summary>
		private int currentOwnedElementIndex = 0;

		/// <summary>Queue of elements</summary>
		private Queue elementsToBeExamined;

		/// <summary>Hashtable of visited elements</summary>
		private Hashtable visitedElements;


		/// <summary>
		/// Empties the queue and the visited table, so HasNext returns false afterwards.
		/// </summary>
		public void Dispose()
		{
			owner = null;
			elementsToBeExamined.Clear();
			visitedElements.Clear();
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="topElement">Model root (top element)</param>
		public ModelBrowser(IElement topElement)
		{
			owner = topElement;
			elementsToBeExamined = new Queue();
			visitedElements = new Hashtable();

			// The root goes in first, so the first GetNext returns it and expands its children.
			elementsToBeExamined.Enqueue(topElement);
			// Insert diagram from top element, because diagram is not within tree hierarchy
			enqueueViewsOfElement(topElement);
		}

		/// <summary>
		/// Queues every view of the element, so views are returned as elements in their own right.
		/// Elements that are not IUMLElement queue nothing here.
		/// </summary>
		private void enqueueViewsOfElement(IElement examinedElement)
		{
			if (examinedElement is  IUMLElement)
			{
				IUMLElement element = (IUMLElement) examinedElement;
				for (int i=0; i < element.GetViewCount() ; i++ )
					elementsToBeExamined.Enqueue(element.GetViewAt(i));
			}
		}
		
		/// <summary>
		/// This method will enqueue children of given element
		/// </summary>
		/// <param name="examinedElement">Examined element</param>
		private void enqueueChildrenOfElement(IElement examinedElement)
		{
			// The checks are separate ifs rather than else-ifs. An element implementing several of
			// these interfaces gets every matching group of children queued, in the order the
			// checks appear.
			if (examinedElement is IUMLNamespace)
			{
				IUMLNamespace nameSpace = (IUMLNamespace) examinedElement;
				for (int i=0; i < nameSpace.GetOwnedElementCount() ; i++)
					elementsToBeExamined.Enqueue(nameSpace.GetOwnedElementAt(i));
			}

			if (examinedElement is IUMLClassifier)
			{
				IUMLClassifier classifier = (IUMLClassifier) examinedElement;
				for (int i=0; i < classifier.GetBehaviorCount() ; i++)
					elementsToBeExamined.Enqueue(classifier.GetBehaviorAt(i));

				for (int i=0; i < classifier.GetOwnedCollaborationCount() ; i++)
					elementsToBeExamined.Enqueue(classifier.GetOwnedCollaborationAt(i));

				for (int i=0; i < classifier.GetOwnedCollaborationInstanceSetCount() ; i++)
					elementsToBeExamined.Enqueue(classifier.GetOwnedCollaborationInstanceSetAt(i));

				for (int i=0; i < classifier.GetOwnedConnectorCount() ; i++)
					elementsToBeExamined.Enqueue(classifier.GetOwnedConnectorAt(i));

				for (int i=0; i < classifier.GetOwnedPortCount() ; i++)
					elementsToBeExamined.Enqueue(classifier.GetOwnedPortAt(i));

				for (int i=0; i < classifier.GetOwnerPartitionCount() ; i++)
					elementsToBeExamined.Enqueue(classifier.GetOwnerPartitionAt(i));
			}

			if (examinedElement is IUMLCollaborationInstanceSet)
			{
				IUMLCollaborationInstanceSet collaboration = (IUMLCollaborationInstanceSet) examinedElement;
				for (int i=0; i < collaboration.GetParticipatingInstanceCount() ; i++)
					elementsToBeExamined.Enqueue(collaboration.GetParticipatingInstanceAt(i));

				for (int i=0; i < collaboration.GetParticipatingLinkCount() ; i++)
					elementsToBeExamined.Enqueue(collaboration.GetParticipatingLinkAt(i));

				for (int i=0; i < collaboration.GetInteractionInstanceSetCount() ; i++)
					elementsToBeExamined.Enqueue(collaboration.GetInteractionInstanceSetAt(i));
			}

			if (examinedElement is IUMLInteractionInstanceSet)
			{
				IUMLInteractionInstanceSet interaction = (IUMLInteractionInstanceSet) examinedElement;
				for (int i=0; i < interaction.GetBehaviorCount() ; i++)
					elementsToBeExamined.Enqueue(interaction.GetBehaviorAt(i));

				for (int i=0; i < interaction.GetFragmentCount() ; i++)
					elementsToBeExamined.Enqueue(interaction.GetFragmentAt(i));

				for (int i=0; i < interaction.GetParticipatingStimulusCount() ; i++)
					elementsToBeExamined.Enqueue(interaction.GetParticipatingStimulusAt(i));
			}

			if (examinedElement is IUMLInteractionFragment)
			{
				IUMLInteractionFragment iFragment = (IUMLInteractionFragment) examinedElement;
				// Among fragments, only combined fragments contribute children (their operands);
				// any other fragment queues nothing.
				if (iFragment is IUMLCombinedFragment)
				{
					IUMLCombinedFragment combFragment = (IUMLCombinedFragment) iFragment;
					for (int i=0; i < combFragment.GetOperandCount() ; i++)
						elementsToBeExamined.Enqueue(combFragment.GetOperandAt(i));
				}
			}

			if (examinedElement is IUMLStateMachine)
			{
				IUMLStateMachine machine = (IUMLStateMachine) examinedElement;
				// Top is queued without a null check. A null Top makes a later GetNext return
				// null.
				elementsToBeExamined.Enqueue(machine.Top);

				for (int i=0; i < machine.GetBehaviorCount() ; i++)
					elementsToBeExamined.Enqueue(machine.GetBehaviorAt(i));

				for (int i=0; i < machine.GetSubmachineStateCount() ; i++)
					elementsToBeExamined.Enqueue(machine.GetSubmachineStateAt(i));
			}

			if (examinedElement is IUMLActivityGraph)
			{
				IUMLActivityGraph machine = (IUMLActivityGraph) examinedElement;
				elementsToBeExamined.Enqueue(machine.Top);

				for (int i=0; i < machine.GetBehaviorCount() ; i++)
					elementsToBeExamined.Enqueue(machine.GetBehaviorAt(i));

				for (int i=0; i < machine.GetSubmachineStateCount() ; i++)
					elementsToBeExamined.Enqueue(machine.GetSubmachineStateAt(i));
			}

			if (examinedElement is IUMLCompositeState)
			{
				IUMLCompositeState state = (IUMLCompositeState) examinedElement;
				for (int i=0; i < state.GetClassifierStateCount() ; i++)
					elementsToBeExamined.Enqueue(state.GetClassifierStateAt(i));

				for (int i=0; i < state.GetSubvertexCount() ; i++)
					elementsToBeExamined.Enqueue(state.GetSubvertexAt(i));
			}
		}

		/// <summary>
		/// Return whether if browsing still has more element to be examined
		/// </summary>
		public bool HasNext()
		{
			// Counts raw queue entries, including already-visited duplicates and nulls. A true
			// result therefore does not promise a non-null GetNext.
			if (elementsToBeExamined.Count > 0) return true;
			else return false;
		}


		/// <summary>
		/// Get next element to be examined
		/// </summary>
		public IElement GetNext()
		{
			// Queue.Dequeue throws InvalidOperationException on an empty queue, so callers must
			// check HasNext first. The result is also kept in the owner field.
			owner = (IElement) elementsToBeExamined.Dequeue();
			// A null entry is returned at once, without looking further into the queue.
			if(owner ==  null)return owner;

			// Skips visited elements until a new one or the end is found. For example, with queue
			// [A, B] and A already visited, A is dropped and B is returned. If every remaining
			// entry is visited, the queue ends empty and null is returned.
			while (owner != null && visitedElements.Contains(owner.GetGuid() ))
				owner = elementsToBeExamined.Count > 0 ? (IElement) elementsToBeExamined.Dequeue() : null;

			if (owner != null)
			{
				// Children are queued before views, so they come out of the queue earlier.
				enqueueChildrenOfElement(owner);
				enqueueViewsOfElement(owner);

				// The skip loop guarantees the GUID is absent, so Add cannot throw for a duplicate
				// key. Recording it here means an element reached by several paths is expanded
				// only once.
				visitedElements.Add(owner.GetGuid(), owner);			
			}
			return owner;

		}
	}
}
