namespace PSMMetamodel
{
	/// <summary>
	/// Summary description for MessageDirectionKind.
	/// </summary>
	public class MessageDirectionKind
	{
		/// <summary>
		/// String constants, so comparisons elsewhere use ordinary string equality.
		/// </summary>
		public const string send = "send";
		public const string receive = "receive";

		public MessageDirectionKind()
		{
		}
	}
}
