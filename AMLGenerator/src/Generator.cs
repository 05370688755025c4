using System;
using System.Collections;
using StarUML;
using ModelBrowser_StarUML;

namespace AMLGenerator
{
	/// <summary>
	/// Browses a model, recognizes its patterns and hands them to a backend generator.
	/// </summary>
	public class Generator : IDisposable
	{
		protected ModelBrowser mdlBrowser;
		protected PatternRecognitor recognitor = new PatternRecognitor();
		protected BackendGenerator backendGen;

		public Generator()
		{
		}

		public Generator(IUMLProject project)
		{
			mdlBrowser = new ModelBrowser(project);
		}

		/// <summary>
		/// The base generator has no backend; a subclass such as JadeGenerator supplies one.
		/// </summary>
		public virtual void Generate(string generationRoot)
		{
			throw new NotSupportedException("No backend generator to generate into " + generationRoot);
		}

		/// <summary>
		/// The elements the model browser visits, in the order it visits them.
		/// </summary>
		public ArrayList GetListOfObjects()
		{
			ArrayList objects = new ArrayList();
			while (mdlBrowser.HasNext())
			{
				IElement element = mdlBrowser.GetNext();
				if (element != null)
					objects.Add(element);
			}
			return objects;
		}

		public void Dispose()
		{
			mdlBrowser.Dispose();
		}
	}
}
