/*
 * Models a message-handling behavior with a list of Message objects and a state machine, beside
 * the inherited attribute tables. Adding a message records its counterpart as an attribute, and
 * Clone rebuilds a handler by replaying messages, attributes and operations.
 */
using System;
using System.Collections;
using StarUML;

namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for MessageHandlerBehavior.
	/// </summary>
	public class MessageHandlerBehavior : JadeBehaviorFragment
	{		
		public StateMachine behaviorDefinition;
		public ArrayList handledMessages;
		/// <summary>
		/// This is separate from the inherited Parent, which is the one Clone copies and
		/// SubstituteParameter changes.
		/// </summary>
		public APClass parent;
		public MessageHandlerBehavior Clone()
		{
			// Messages are recreated, so renaming one in the copy leaves this handler alone;
			// attribute, operation, sender and receiver objects are shared, and the copy keeps the
			// constructor's empty StateMachine.
			MessageHandlerBehavior c = new MessageHandlerBehavior(Name,Guid,ModelRepresentative);
			c.Parent = Parent;
			foreach(Message msg in handledMessages)
				c.AddMessage(msg.name,msg.condition,msg.direction,msg.sender,msg.receiver);
			foreach(ClassAttribute att in attributes.Values)
				c.AddAttribute(att);
			foreach(ClassOperation op in operations.Values)
				c.AddOperation(op);
			return c;
		}

		public MessageHandlerBehavior(string name, string guid, IElement traceParent) : base(name, guid, traceParent)
		{
			behaviorDefinition = new StateMachine();
			handledMessages = new ArrayList();
		}	

		public override string GetPSMType(){return "MessageHandlerBehavior";}

		public void AddMessage(string msgName, string condition, string direction)
		{
			AddMessage(msgName,condition,direction,null,null);
		}

		public void AddMessage(string msgName, string condition, string direction, ClassAttribute sender, ClassAttribute receiver)
		{
			// Direction "send" with receiver seller adds attribute seller; "receive" adds the
			// sender instead. AddAttribute ignores repeated names, so Clone's replay makes no
			// duplicates.
			if(direction == MessageDirectionKind.send && receiver != null)
				AddAttribute(receiver);
			if(direction == MessageDirectionKind.receive && sender != null)
				AddAttribute(sender);

			AddMessage(new Message(msgName,condition,direction,sender,receiver));
		}

		public void AddMessage(Message msg)
		{
			handledMessages.Add(msg);
		}
	}
}
