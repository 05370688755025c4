// Host example: does StarUML's part in running the add-in. It opens a small AML model in the
// stand-in application, makes the add-in, and runs the menu actions whose ids are given on the
// command line (1, 2, 3).
using System;
using StarUML;

namespace StarUMLHost
{
	public static class Program
	{
		[STAThread]
		public static void Main(string[] args)
		{
			StarUMLApplication.OpenProject(ExampleModel.Build());
			IStarUMLAddIn addIn = new AMLJadeAddIn.AMLJadeAddIn();
			addIn.InitializeAddIn();
			foreach (string actionId in args)
				addIn.DoMenuAction(int.Parse(actionId));
			addIn.FinalizeAddIn();
		}
	}
}
