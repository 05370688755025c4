/*
 * Holds one handled message: its name, condition and direction string, plus sender and receiver
 * attributes that the short constructor leaves null.
 */
namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for Message.
	/// </summary>
	public class Message
	{
		public string name;
		public string condition;
		/// <summary>
		/// MessageHandlerBehavior.AddMessage compares this against MessageDirectionKind.send and
		/// receive.
		/// </summary>
		public string direction;
		public ClassAttribute sender;
		public ClassAttribute receiver;

		public Message(string name, string condition, string direction) : this(name,condition,direction,null,null){}

		public Message(string name, string condition, string direction, ClassAttribute sender, ClassAttribute receiver)
		{
			this.name = name;
			this.condition = condition;
			this.direction = direction;
			this.sender = sender;
			this.receiver = receiver;
		}
	}
}
