/*
 * xUnit tests for the Jade platform-specific model and the Java output helpers. They cover
 * instantiating an interaction protocol with parents and message names substituted, keeping
 * parameter order in generated operations, and re-indenting a source file.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using AMLGenerator;
using JadeGenerator;
using JavaBackend;
using PSMMetamodel;
using StarUML;
using StarUMLHost;
using Xunit;

namespace AMLJadeAddIn.Tests
{
	public class PSMTests
	{
		private static MessageHandlerBehavior Participant(JadeInteractionProtocol protocol, string name)
		{
			// A linear search by name that returns null when no participant matches, so a wrong
			// name surfaces as a null reference in the assertions.
			foreach (MessageHandlerBehavior part in protocol.InteractionParticipants.Values)
				if (part.Name == name)
					return part;
			return null;
		}

		[Fact]
		public void InstantiateReplacesParentsAndMessageNamesInACopy()
		{
			UMLProject project = ExampleModel.Build();
			PatternRecognitor recognitor = GeneratorTests.Recognize(project);
			IUMLNamespace agents = (IUMLNamespace)project.GetOwnedElementAt(0);
			IUMLClassifier market = (IUMLClassifier)Enumerable.Range(0, agents.GetOwnedElementCount()).Select(agents.GetOwnedElementAt).Single(e => e.Name == "Market");
			IElement purchase = market.GetOwnedCollaborationInstanceSetAt(0).GetInteractionInstanceSetAt(0);
			JadeInteractionProtocol protocol = (JadeInteractionProtocol)new InteractionProtocolPatternDefinition(recognitor).RecognizePattern(purchase);
			JadeAgent broker = new JadeAgent("Broker", "broker", null);

			// Keys are matched against a parent's name (Buyer) and a message's name (cfp). seller
			// has no entry and keeps its parent Seller. The original protocol is left unchanged,
			// as the last two asserts check.
			Hashtable values = new Hashtable();
			values["Buyer"] = broker;
			values["cfp"] = "callForProposal";
			JadeInteractionProtocol instance = protocol.Instantiate(values);

			Assert.Same(broker, Participant(instance, "buyer").Parent);
			Assert.Equal("callForProposal", ((Message)Participant(instance, "buyer").handledMessages[0]).name);
			Assert.Equal("Seller", Participant(instance, "seller").Parent.Name);
			Assert.Equal("Buyer", Participant(protocol, "buyer").Parent.Name);
			Assert.Equal("cfp", ((Message)Participant(protocol, "buyer").handledMessages[0]).name);
		}

		[Fact]
		public void OperationParametersKeepTheirOrder()
		{
			JavaClass cls = new JavaClass("Shop");
			// Attributes serve as parameters; the signature keeps their array order and the
			// operation comes out protected.
			cls.AddOperation(new JavaBackend.ClassOperation("sell", "void", new[] { new JavaBackend.ClassAttribute("item", "String"),
				new JavaBackend.ClassAttribute("amount", "int"), new JavaBackend.ClassAttribute("buyer", "AID") }));

			Assert.Contains("protected void sell(String item, int amount, AID buyer)", cls.GetCode());
		}

		[Fact]
		public void MakeSimpleIndentReindentsAFileAndKeepsTheOriginal()
		{
			string path = Path.GetTempFileName();
			// Expected: one tab for each brace still open before a line, with a closing brace
			// dedenting its own line. A line under a case label gets one tab more, and that extra
			// indent ends at the switch's closing brace. Line endings may come back as CRLF, hence
			// the Replace, and the untouched text is kept in a copy with _orig appended to the
			// path.
			string original = "class A\n{\nvoid run()\n{\nswitch (s)\n{\ncase 0:\ns++;\nbreak;\n}\n}\n}\n";
			File.WriteAllText(path, original);

			SourceCodeProcessor.MakeSimpleIndent(path);

			Assert.Equal("class A\n{\n\tvoid run()\n\t{\n\t\tswitch (s)\n\t\t{\n\t\t\tcase 0:\n\t\t\t\ts++;\n\t\t\t\tbreak;\n\t\t}\n\t}\n}\n",
				File.ReadAllText(path).Replace("\r\n", "\n"));
			Assert.Equal(original, File.ReadAllText(path + "_orig"));
			File.Delete(path);
			File.Delete(path + "_orig");
		}
	}
}
