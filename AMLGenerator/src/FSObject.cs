namespace AMLGenerator
{
	/// <summary>
	/// A generated file or directory.
	/// </summary>
	public abstract class FSObject
	{
		public abstract string GetCode();

		/// <summary>
		/// Writes this object into the folder path.
		/// </summary>
		public abstract void WriteToDisk(string path);
	}
}
