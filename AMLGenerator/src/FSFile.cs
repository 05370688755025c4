using System.IO;

namespace AMLGenerator
{
	/// <summary>
	/// A generated file: fsName is its name on disk and text its content.
	/// </summary>
	public class FSFile : FSObject
	{
		public string name;
		public string fsName;
		public string text = "";
		public string LF;
		public string EL;
		public string INDENT;

		public FSFile(string name)
		{
			this.name = name;
			this.fsName = name;
		}

		public override string GetCode()
		{
			return text;
		}

		public override void WriteToDisk(string path)
		{
			File.WriteAllText(Path.Combine(path, fsName), text);
		}
	}
}
