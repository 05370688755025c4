using System;

namespace AMLGenerator
{
	/// <summary>
	/// A stereotype applied to a kind of element it does not belong on.
	/// </summary>
	public class WrongStereotypeApplicationException : Exception
	{
		public WrongStereotypeApplicationException()
		{
		}

		public WrongStereotypeApplicationException(string message) : base(message)
		{
		}
	}
}
