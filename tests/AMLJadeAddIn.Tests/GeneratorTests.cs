/*
 * xUnit tests for the generation chain. ModelBrowser walks a StarUML project, a PatternRecognitor
 * holding the Jade pattern definition recognizes each element it yields, and JavaBackendGenerator
 * or JadeGenerator turn the recognized patterns into Java code. JadeGenerator writes that code
 * into files under output/ that follow each element's pathname. Recognize and GenerateInto let
 * tests reach each stage on its own, and every generated folder is a fresh temporary one that the
 * test deletes.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using AMLGenerator;
using JadeGenerator;
using ModelBrowser_StarUML;
using PSMMetamodel;
using StarUML;
using StarUMLHost;
using Xunit;

namespace AMLJadeAddIn.Tests
{
	public class GeneratorTests
	{
		/// <summary>
		/// The model's patterns, recognized the way JadeGenerator recognizes them.
		/// </summary>
		public static PatternRecognitor Recognize(IUMLProject project)
		{
			PatternRecognitor recognitor = new PatternRecognitor();
			recognitor.AddPatternDefinition(new JadePatternDefinition(recognitor));
			// The definition is registered before the loop, so every element the browser yields is
			// checked against it, in browse order.
			ModelBrowser browser = new ModelBrowser(project);
			while (browser.HasNext())
				recognitor.Recognize(browser.GetNext());
			return recognitor;
		}

		private static string GenerateInto(JadeGenerator.JadeGenerator generator)
		{
			// The folder does not exist beforehand, so Generate has to create it along with its
			// output tree.
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			generator.Generate(folder);
			return folder;
		}

		[Fact]
		public void GenerateWritesEachAgentUnderTheFoldersOfItsPathname()
		{
			string folder = GenerateInto(new JadeGenerator.JadeGenerator(ExampleModel.Build()));
			string agents = Path.Combine(folder, "output", "Agents");
			string buyer = File.ReadAllText(Path.Combine(agents, "Buyer.java"));
			Directory.Delete(folder, true);

			Assert.StartsWith("package Agents;", buyer);
			Assert.Contains("public class Buyer extends Agent", buyer);
			// Each line traces to ExampleModel. Bidding comes from the bids association to a
			// behavior fragment, Trader from the play association, Payment from the uses
			// dependency and Delivery from the provides realization. negotiate is Trader's
			// operation carried into the agent.
			Assert.Contains("addBehaviour(new Agents.Bidding());", buyer);
			// The object buyer, classified by Buyer, has the pathname
			// ::Agents::Market::Trade::buyer: Agents lies directly under the project, which adds
			// no prefix. Written with dots, that pathname names the class of Buyer's behaviour.
			Assert.Contains("addBehaviour(new Agents.Market.Trade.buyer());", buyer);
			Assert.Contains("playedRoles.put(\"Trader\", new Agents.Trader());", buyer);
			Assert.Contains("usedServices.put(\"Payment\", new Agents.Payment());", buyer);
			Assert.Contains("providedServices.put(\"Delivery\", new Agents.Delivery());", buyer);
			Assert.Contains("public void negotiate()", buyer);
		}

		[Fact]
		public void GeneratedFilesFollowPathnamesAndContainersHoldTheirHostedAgents()
		{
			string folder = GenerateInto(new JadeGenerator.JadeGenerator(ExampleModel.Build()));
			// Paths are made relative with forward slashes and sorted ordinally, so upper case
			// sorts before lower case: Purchase comes before buyer, and Trader before plays.
			string[] files = Directory.GetFiles(folder, "*", SearchOption.AllDirectories)
				.Select(f => f.Substring(folder.Length + 1).Replace('\\', '/')).OrderBy(f => f, StringComparer.Ordinal).ToArray();
			Directory.Delete(folder, true);

			// Only the stereotyped association plays gets a file, bids gets none. The node
			// Platform has no file of its own, only a folder holding the agent it hosts through
			// its hosting attribute. The instance set Trade gives a folder with one file per
			// object and one for the interaction.
			Assert.Equal(new[] { "output/Agents/Bidding.java", "output/Agents/Buyer.java", "output/Agents/Delivery.java",
				"output/Agents/Market.java", "output/Agents/Market/Trade/Purchase.java", "output/Agents/Market/Trade/buyer.java",
				"output/Agents/Market/Trade/seller.java", "output/Agents/Payment.java", "output/Agents/Platform/Buyer.java",
				"output/Agents/Seller.java", "output/Agents/Trader.java", "output/Agents/plays.java" }, files);
		}

		[Fact]
		public void GetListOfObjectsGivesEachElementOnceBreadthFirst()
		{
			UMLProject project = new UMLProject("P");
			UMLPackage a = new UMLPackage(project, "A");
			UMLPackage b = new UMLPackage(project, "B");
			UMLClass c = new UMLClass(a, "C");
			// A view of the project itself. The expected list puts the project's views right after
			// the project and before its owned elements, then goes level by level, so A and B come
			// before C.
			UMLView view = new UMLView(project, null, null);

			using (Generator generator = new Generator(project))
				Assert.Equal(new IElement[] { project, view, a, b, c }, generator.GetListOfObjects().Cast<IElement>());
		}

		[Fact]
		public void RecognizedPatternTextListsPatternsWithAttributesAndOperations()
		{
			UMLProject project = new UMLProject("P");
			UMLClass plain = new UMLClass(new UMLPackage(project, "Design"), "Plain");
			new UMLAttribute(plain, "size");
			new UMLOperation(plain, "run");
			// Generation runs first and its folder is deleted at once; the text is read
			// afterwards. The unstereotyped class gives a line with its name and class name,
			// followed by indented lines for its attribute and operation. The package Design gives
			// no line.
			JadeGenerator.JadeGenerator generator = new JadeGenerator.JadeGenerator(project);
			Directory.Delete(GenerateInto(generator), true);

			Assert.Equal("Plain:UMLClass\n   Att:size\n   Ops:run\n", generator.GetRecognizedPatternText());
		}

		[Fact]
		public void BackendGeneratesAllCodeAndRecordsEachPatternsOutput()
		{
			PatternRecognitor recognitor = Recognize(ExampleModel.Build());
			Pattern[] patterns = recognitor.GetRecognizedPatternsArray();
			JavaBackendGenerator backend = new JavaBackendGenerator(patterns);
			string code = backend.Generate();

			// One entry per pattern, and each entry appears verbatim in the full code, so the
			// whole output contains every recorded piece.
			Assert.Equal(patterns.Length, backend.PatternOutput.Count);
			foreach (Pattern pattern in patterns)
				Assert.Contains((string)backend.PatternOutput[pattern.Guid], code);
			Assert.Contains("public class Payment extends amlextensions.Service", code);
			Assert.Contains("public class Trader extends amlextensions.Role", code);
			Assert.Contains("public class Bidding extends Behaviour", code);
		}

		[Fact]
		public void GeneratedOperationsReplaceModelOperationsOfTheSameName()
		{
			UMLProject project = new UMLProject("P");
			// The model gives Bidding its own done operation, but the expected text is the
			// generated body that returns true under its placeholder comment.
			new UMLOperation(new UMLClass(project, "Bidding") { StereotypeName = "behavior fragment" }, "done");
			string code = new JavaBackendGenerator(Recognize(project).GetRecognizedPatternsArray()).Generate();

			Assert.Contains("public boolean done()\n{\n// put condition when behavior is done here\nreturn true;", code);
		}

		[Fact]
		public void MessageHandlersBecomeStateMachinesOverTheirMessages()
		{
			PatternRecognitor recognitor = Recognize(ExampleModel.Build());
			Hashtable handlers = new Hashtable();
			foreach (Pattern pattern in recognitor.GetRecognizedPatterns())
				if (pattern is MessageHandlerBehavior)
					handlers[pattern.GetName()] = new JavaBackendGenerator().Generate(pattern);
			// Purchase sends cfp from buyer to seller and propose back. So buyer's state 0 sends
			// cfp to seller, state 1 receives the reply, and state 2 means done. seller's state 0
			// receives, matched on the conversation id Trade, which is the instance set's name.
			// seller keeps a field for its partner, typed by Buyer's dotted pathname.
			string buyer = (string)handlers["buyer"], seller = (string)handlers["seller"];

			Assert.Contains("case 0:\nmsg=new ACLMessage();\nmsg.addReceiver(seller.getAID());\nmsg.setContent(\"cfp\");", buyer);
			Assert.Contains("case 1:\nreply = myAgent.receive(msgTemplate);", buyer);
			Assert.Contains("if (stateNumber==2){return true;}", buyer);
			Assert.Contains("case 0:\nmsgTemplate = MessageTemplate.MatchConversationId(\"Trade\");\nreply = myAgent.receive(msgTemplate);", seller);
			Assert.Contains("public Agents.Buyer buyer;", seller);
		}
	}
}
