/*
 * Declares an empty public class with only a parameterless constructor.
 */
namespace AMLJadeAddIn_StarUML
{
	public class AddInPlaceholder
	{
		public AddInPlaceholder()
		{
		}
	}
}
