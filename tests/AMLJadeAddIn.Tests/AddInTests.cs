/*
 * xUnit tests for the add-in's menu actions as seen through User, whose Shown list records every
 * message shown and whose Folder answers the folder dialog. StartWith opens a project on the stub
 * application before calling InitializeAddIn. Every action first asks for the project open at that
 * moment and shows "Project <title> assigned", so a newly opened project is picked up without
 * restarting. The cases cover model dumps, generation into a chosen folder, and failures that are
 * shown and then passed out of the action.
 */
using System;
using System.IO;
using StarUML;
using StarUMLHost;
using Xunit;

namespace AMLJadeAddIn.Tests
{
	public class AddInTests
	{
		private static AMLJadeAddIn StartWith(UMLProject project)
		{
			StarUMLApplication.OpenProject(project);
			AMLJadeAddIn addIn = new AMLJadeAddIn();
			addIn.InitializeAddIn();
			return addIn;
		}

		/// <summary>
		/// A view whose GetClassName throws; planted as a container view, it makes the model dump
		/// fail partway through.
		/// </summary>
		private class LostView : IView
		{
			public IView ContainerView { get { return null; } }
			public IView OwnerDiagramView { get { return null; } }
			public string GetGuid() { return "lost"; }
			public string GetClassName() { throw new InvalidOperationException("view lost"); }
			public bool IsKindOf(string ClassName) { return false; }
		}

		[Fact]
		public void InitializeConnectsToTheOpenProjectAndFinalizeLetsItGo()
		{
			AMLJadeAddIn addIn = StartWith(new UMLProject("First"));
			using (User user = new User())
			{
				addIn.DoMenuAction(0);
				StarUMLApplication.OpenProject(new UMLProject("Second"));
				addIn.DoMenuAction(0);
				Assert.Equal(new[] { "Project First assigned", "Project Second assigned" }, user.Shown);
			}
			addIn.FinalizeAddIn();
			// The test expects FinalizeAddIn to drop the application object, so any later action
			// fails with a null reference.
			Assert.Throws<NullReferenceException>(() => addIn.DoMenuAction(0));
		}

		[Fact]
		public void Action1DumpsTheModelOrShowsAndPassesOnItsFailure()
		{
			using (User user = new User())
			{
				StartWith(ExampleModel.Build()).DoMenuAction(1);
				// Each namespace appears depth first in brackets. Buyer's view sits inside the
				// diagram view, so Buyer gets Views:UMLDiagramView; associations, realizations and
				// dependencies add nothing.
				Assert.Equal(new[] { "Project AgentShop assigned",
					"UML Model: [AgentShop]  [Agents]  [Buyer] Views:UMLDiagramView  [Seller]  [Bidding]  [Trader]  [Payment]  [Delivery]  [Platform]  [Market]",
					"Action 1 finished" }, user.Shown);
			}

			// Package Lost gets a view contained in a LostView. Reading that view's class name
			// during the dump throws, so the action shows two messages, the project line and the
			// error text, and the exception still reaches the caller.
			UMLProject broken = new UMLProject("Broken");
			new UMLView(new UMLPackage(broken, "Lost"), null, new LostView());
			using (User user = new User())
			{
				Assert.Throws<InvalidOperationException>(() => StartWith(broken).DoMenuAction(1));
				Assert.Equal(2, user.Shown.Count);
				Assert.EndsWith(" view lost", user.Shown[1]);
			}
		}

		[Fact]
		public void DumpModelGivesEachNamespaceDepthFirstWithItsContainerViews()
		{
			UMLProject project = new UMLProject("P");
			UMLPackage a = new UMLPackage(project, "A");
			UMLPackage b = new UMLPackage(a, "B");
			new UMLClass(b, "C");
			new UMLAssociation(a, "link", new UMLClass(a, "D"), new UMLClass(project, "E"));
			new UMLView(a, null, new UMLDiagramView());
			new UMLView(b, null, null);

			// Traced: P owns A then E, A owns B, D and the association, and B owns C. Depth first
			// this gives P A B C D E, and the association, which is no namespace, is left out.
			// Only A's view has a container, so only A gets a Views part.
			Assert.Equal(" [P]  [A] Views:UMLDiagramView  [B]  [C]  [D]  [E]", new AMLJadeAddIn().DumpModel(project));
		}

		[Fact]
		public void Action2GeneratesIntoTheChosenFolderAndNothingWhenCancelled()
		{
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, "stale.txt"), "");
			AMLJadeAddIn addIn = StartWith(ExampleModel.Build());

			// First run with no folder chosen: the dialog is shown and nothing is written, so the
			// stale file survives. The second run shows the same four messages, clears the
			// folder's old content and writes output/Agents/Buyer.java.
			using (User user = new User())
			{
				addIn.DoMenuAction(2);
				Assert.Equal(new[] { "Project AgentShop assigned", "Starting Generation...", "Browse For Folder", "Generation done" }, user.Shown);
				Assert.True(File.Exists(Path.Combine(folder, "stale.txt")));

				user.Folder = folder;
				addIn.DoMenuAction(2);
				Assert.Equal(user.Shown.GetRange(0, 4), user.Shown.GetRange(4, 4));
			}
			Assert.False(File.Exists(Path.Combine(folder, "stale.txt")));
			Assert.True(File.Exists(Path.Combine(folder, "output", "Agents", "Buyer.java")));
			Directory.Delete(folder, true);
		}

		[Fact]
		public void Action3ListsTheModelsObjects()
		{
			using (User user = new User())
			{
				StartWith(ExampleModel.Build()).DoMenuAction(3);
				// After connecting, the only message action 3 shows is "Generation done"; the
				// objects it lists are not shown.
				Assert.Equal(new[] { "Project AgentShop assigned", "Generation done" }, user.Shown);
			}
		}

		[Fact]
		public void BrowseModelListsTopLevelElementsWithTheirViewsDiagrams()
		{
			UMLProject project = new UMLProject("P");
			UMLDiagramView diagram = new UMLDiagramView();
			new UMLView(new UMLPackage(project, "Design"), diagram, null);
			new UMLClass(project, "Loose");
			AMLJadeAddIn addIn = StartWith(project);

			using (User user = new User())
			{
				// Action 0 shows only the project line. BrowseModel then shows the listing, which
				// names top-level elements plainly with their views' owner diagrams rather than
				// container views, and it returns an empty string.
				addIn.DoMenuAction(0);
				Assert.Equal("", addIn.BrowseModel());
				Assert.Equal(" Design Views:UMLDiagramView Loose", user.Shown[1]);
			}
		}
	}
}
