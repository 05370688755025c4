/*
 * Provides a StarUML add-in whose menu actions work on the current project. Action 1 shows a
 * recursive dump of nested namespaces. Action 2 asks for a target folder and runs the Jade
 * generator into it. Action 3 calls GetListOfObjects on an AMLGenerator.Generator. Each action
 * re-reads the project from the starUML field, which must be set before DoMenuAction runs, and
 * FinalizeAddIn drops both references.
 */
using System;
using System.Windows.Forms;
using JadeGenerator;
using AMLGenerator;
using StarUML;

namespace AMLJadeAddIn
{	public partial class AMLJadeAddIn : IStarUMLAddIn

	{
		private IStarUMLApplication starUML;
		private IUMLProject umlProject;

		public AMLJadeAddIn()
		{
		}

		/// <summary>
		/// Nulls both references, then forces a collection and waits for finalizers so the released
		/// objects are reclaimed now.
		/// </summary>
		public void FinalizeAddIn()
		{
			umlProject = null;
			starUML = null;
			GC.Collect();
			GC.WaitForPendingFinalizers();
		}

		public void DoMenuAction(int ActionID)
		{
			// The project is re-read on every call, and BrowseModel depends on umlProject having
			// been set here first.
			umlProject = this.starUML.GetProject();
			MessageBox.Show("Project " + umlProject.Title + " assigned");

			if (ActionID == 1)
			{
				try
				{
				  MessageBox.Show("UML Model:" + DumpModel(umlProject));
				}
				catch (Exception e)
				{
					MessageBox.Show(e.Source + " " + e.Message);
					// The error is shown and then rethrown to the host.
					throw e;
				}

				MessageBox.Show("Action "+ActionID+" finished");
			}

			try
			{
				if (ActionID == 2)
				{ // Jade Generator
					MessageBox.Show("Starting Generation...");
					Generator g = new JadeGenerator.JadeGenerator(umlProject);
					try
					{
						String BaseDirectoryName = "";

						FolderBrowser fb = new FolderBrowser();
						fb.Title = "Choose target directory for code generation";
						fb.Flags = BrowseFlags.ShowStatusText | 
							BrowseFlags.EditBox | 
							BrowseFlags.NewDialogStyle; 
						// On cancel, Generate is skipped and BaseDirectoryName stays unused.
						DialogResult dr = fb.ShowDialog();

						if (dr == DialogResult.OK)
						{
							 // Process input if the user clicked OK.
							 BaseDirectoryName = fb.DirectoryPath;
							 g.Generate(BaseDirectoryName);
						}
					}
					finally
					{
						// The generator is disposed even when generation fails, and "Generation
						// done" shown even when the dialog is cancelled and nothing was generated.
						g.Dispose();
					}
				    MessageBox.Show("Generation done");
				}

			}
			catch (Exception e)
			{
				MessageBox.Show(e.Source + "\n" + e.Message + "\n" + e.ToString(), "AML Add-in internal error");
				throw e;
			}
			// Action 3 sits outside the try block above, so its exceptions get no error message
			// box.
			if (ActionID == 3)
			{ // Test the GetListOfObjects() function
				Generator g = new AMLGenerator.Generator(umlProject);
				g.GetListOfObjects();
				g.Dispose();
				MessageBox.Show("Generation done");
			}
		}

		/// <summary>
		/// Builds each top-level element's name plus the class name of each view's owning diagram
		/// view, shows that text, and returns an empty string.
		/// </summary>
		public String BrowseModel()
		{
			String res = "";
			int j;

		    for ( int i = 0; i < umlProject.GetOwnedElementCount(); ++i)
			{
			    res += " " + umlProject.GetOwnedElementAt(i).Name;
			    IUMLElement elem = umlProject.GetOwnedElementAt(i);
				for (j = 0; j < elem.GetViewCount() ; ++j)
				  res += " Views:" + elem.GetViewAt(j).OwnerDiagramView.GetClassName();
			}
			MessageBox.Show(res);

			return "";
		}

		/// <summary>
		/// Walks depth-first and skips elements that are not namespaces. For namespace A holding
		/// namespace B, the result is " [A]  [B]" with two spaces, plus any view entries.
		/// </summary>
		public String DumpModel(IUMLNamespace owner)
		{
			String res = "";
			int j;

			res += " [" + owner.Name + "]";
			// Only views that have a container view add an entry, and that entry names the
			// container's class.
			for (j = 0; j < owner.GetViewCount() ; ++j)
			   if (owner.GetViewAt(j).ContainerView != null)
 				res += " Views:" + owner.GetViewAt(j).ContainerView.GetClassName();

		    for ( int i = 0; i < owner.GetOwnedElementCount(); ++i)
				{
			    IUMLElement elem = owner.GetOwnedElementAt(i);
				if  (elem.IsKindOf("UMLNamespace"))
					res += " " + DumpModel((IUMLNamespace) elem);
			}

			return res;
		}
    }
}
