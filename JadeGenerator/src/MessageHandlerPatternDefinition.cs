/*
 * Recognizes message-handler patterns in a StarUML model. Any UML instance becomes a
 * MessageHandlerBehavior, and other elements yield null. When the instance is an object with a
 * classifier, the pattern already recognized for that classifier becomes the handler's parent. If
 * that parent is a JadeAgent, the handler is added to its behaviors.
 */
using System;
using StarUML;
using AMLGenerator;
using PSMMetamodel;

namespace JadeGenerator
{
	/// <summary>
	/// Summary description for MessageHandlerPatternDefinition.
	/// </summary>
	public class MessageHandlerPatternDefinition : AMLGenerator.PatternDefinition
	{
		/// <summary>
		/// Must be set before recognizing an object that has a classifier, because SetParent looks
		/// the parent up through it.
		/// </summary>
		public AMLGenerator.PatternRecognitor recognitor;
		
		public MessageHandlerPatternDefinition(AMLGenerator.PatternRecognitor recognitor)
		{
			this.recognitor=recognitor;
		}
		public MessageHandlerPatternDefinition()
		{
		}
		
		public override AMLGenerator.Pattern RecognizePattern(StarUML.IElement elem)
		{
			if(elem is StarUML.IUMLInstance)
			{
				return RecognizeMessageHandler((StarUML.IUMLInstance)elem);
			}
			else return null;
		}
		
		public AMLGenerator.Pattern RecognizeMessageHandler(StarUML.IUMLInstance elem)
		{
			MessageHandlerBehavior msgHandler=new MessageHandlerBehavior(elem.Name,elem.GetGuid(),elem);
			msgHandler.PatternDefinition=this;
			if(elem is StarUML.IUMLObject)
			{
				StarUML.IUMLObject obj=(IUMLObject)elem;
				if(obj.Classifier!=null)
				{
					SetParent(msgHandler,obj);
				}
				else msgHandler.Parent=null;
			}
			return msgHandler;
		}

		protected void SetParent(MessageHandlerBehavior msgHandler,IUMLObject obj)
		{
			msgHandler.Parent=(APClass)recognitor.GetPatternByRepresentative(obj.Classifier);

			if(msgHandler.Parent is PSMMetamodel.JadeAgent)
			{
				// The Contains check keeps a handler from being added to the same agent twice.
				if(!((PSMMetamodel.JadeAgent)msgHandler.Parent).Behaviors.Contains(msgHandler))
					((PSMMetamodel.JadeAgent)msgHandler.Parent).AddBehavior(msgHandler);
			}
		}
	}
}
