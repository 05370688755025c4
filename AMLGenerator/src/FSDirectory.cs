using System.Collections;
using System.IO;

namespace AMLGenerator
{
	/// <summary>
	/// A generated directory holding files and directories.
	/// </summary>
	public class FSDirectory : FSObject
	{
		public string name;
		private ArrayList children = new ArrayList();

		public FSDirectory(string name)
		{
			this.name = name;
		}

		public void Add(FSObject child)
		{
			children.Add(child);
		}

		/// <summary>
		/// The child directory of that name, made when it is not there yet.
		/// </summary>
		public FSDirectory AddNewDirectory(string name)
		{
			foreach (FSObject child in children)
				if (child is FSDirectory && ((FSDirectory)child).name == name)
					return (FSDirectory)child;

			FSDirectory directory = new FSDirectory(name);
			Add(directory);
			return directory;
		}

		public override string GetCode()
		{
			string code = "";
			foreach (FSObject child in children)
				code += child.GetCode();
			return code;
		}

		public override void WriteToDisk(string path)
		{
			string directoryPath = Path.Combine(path, name);
			Directory.CreateDirectory(directoryPath);
			foreach (FSObject child in children)
				child.WriteToDisk(directoryPath);
		}
	}
}
