/*
 * Checks how StarUML model elements are recognized as PSM patterns. Each test builds a small
 * in-memory project and asserts the PSM type, members and names of the recognized pattern. Most
 * tests run a lone JadePatternDefinition over one element through RecognizeAlone. The association
 * test goes through the whole-project helper instead. The last test shows that when several
 * definitions are registered on one PatternRecognitor, the one added first decides.
 */
using System;
using AMLGenerator;
using JadeGenerator;
using PSMMetamodel;
using StarUML;
using Xunit;

namespace AMLJadeAddIn.Tests
{
	public class RecognitionTests
	{
		/// <summary>
		/// A fresh recognitor on every call means no test sees patterns left over from another.
		/// </summary>
		private static Pattern RecognizeAlone(IElement element)
		{
			return new JadePatternDefinition(new PatternRecognitor()).RecognizePattern(element);
		}

		[Theory]
		[InlineData("agent", "JadeAgent")]
		[InlineData("behavior fragment", "JadeBehaviorFragment")]
		[InlineData("entity role", "JadeEntityRole")]
		[InlineData("resource", "JadeResourceType")]
		[InlineData("oclass", "JadeOntologyClass")]
		[InlineData("outility", "JadeOntologyUtility")]
		[InlineData("cm payload", "JadeCommunicationMessagePayload")]
		[InlineData("service specification", "JadeServiceSpecification")]
		[InlineData("PerceptorType", "JadePerceptorType")]
		[InlineData("EffectorType", "JadeEffectorType")]
		[InlineData("", "APClass")]
		public void EachClassStereotypeGivesItsPattern(string stereotype, string psmType)
		{
			// An empty stereotype is expected to give the plain APClass type rather than a Jade
			// one.
			UMLClass cls = new UMLClass(new UMLProject("P"), "Cls") { StereotypeName = stereotype };
			// The attribute checks that members are copied into the pattern whatever the
			// stereotype.
			new UMLAttribute(cls, "size");

			APClass pattern = (APClass)RecognizeAlone(cls);
			Assert.Equal(psmType, pattern.GetPSMType());
			Assert.True(pattern.attributes.ContainsKey("size"));
		}

		[Theory]
		[InlineData("agent execution environment")]
		[InlineData("ontology")]
		[InlineData("communication")]
		[InlineData("service protocol")]
		[InlineData("provides")]
		[InlineData("uses")]
		[InlineData("Perceptor")]
		[InlineData("Percieves")]
		[InlineData("Effector")]
		[InlineData("Effects")]
		public void AStereotypeOnTheWrongKindOfElementIsRefused(string stereotype)
		{
			UMLClass cls = new UMLClass(new UMLProject("P"), "Cls") { StereotypeName = stereotype };
			UMLAttribute attribute = new UMLAttribute(cls, "att") { StereotypeName = stereotype };

			// "ontology" is tried on the attribute and every other stereotype on the class, and
			// both cases must be refused with the same exception.
			Assert.Throws<WrongStereotypeApplicationException>(() => RecognizeAlone(stereotype == "ontology" ? (IElement)attribute : cls));
		}

		[Fact]
		public void AStereotypedElementThatIsNoClassifierKeepsItsPattern()
		{
			// The same "ontology" stereotype is accepted here on a package and gives JadeOntology.
			UMLPackage ontology = new UMLPackage(new UMLProject("P"), "Terms") { StereotypeName = "ontology" };

			Assert.Equal("JadeOntology", ((PSMBase)RecognizeAlone(ontology)).GetPSMType());
		}

		[Fact]
		public void APlayAssociationMustJoinAnAgentAndAnEntityRole()
		{
			UMLProject project = new UMLProject("P");
			UMLClass first = new UMLClass(project, "First") { StereotypeName = "agent" };
			UMLClass second = new UMLClass(project, "Second") { StereotypeName = "agent" };
			new UMLAssociation(project, "plays", first, second) { StereotypeName = "play" };

			// Assert.Throws matches the exact type, so recognition must raise a plain Exception
			// here, not a subclass of it.
			Exception error = Assert.Throws<Exception>(() => GeneratorTests.Recognize(project));
			Assert.Equal("Play association not between \"Agent\" and \"EntityRole\"", error.Message);
		}

		[Fact]
		public void ClassesTakeTheAttributesAndOperationsTheyInherit()
		{
			UMLProject project = new UMLProject("P");
			UMLClass parent = new UMLClass(project, "Parent");
			new UMLAttribute(parent, "id") { TypeExpression = "long" };
			new UMLOperation(parent, "ping");
			UMLClass child = new UMLClass(project, "Child");
			// This attribute has no name, so it is expected under the generated key
			// "UMLAttributeAtt0", and its package visibility should come out as "protected".
			new UMLAttribute(child, "") { Type_ = parent, Visibility = UMLVisibilityKind.vkPackage };
			// Only this generalization brings id and ping into Child's pattern.
			new UMLGeneralization(project, child, parent);

			APClass pattern = (APClass)RecognizeAlone(child);
			ClassAttribute unnamed = (ClassAttribute)pattern.attributes["UMLAttributeAtt0"];
			Assert.Equal("Parent", unnamed.Type);
			Assert.Equal("protected", unnamed.Visibility);
			Assert.Equal("long", ((ClassAttribute)pattern.attributes["id"]).Type);
			// ping declares no return type and is expected to read as "void".
			Assert.Equal("void", ((ClassOperation)pattern.operations["ping"]).ReturnType);
		}

		[Fact]
		public void SafeNamesKeepOnlyJavaIdentifierCharactersAndDots()
		{
			UMLClass cls = new UMLClass(new UMLPackage(new UMLProject("P"), "my-agents"), "Big Buyer");
			APClass pattern = (APClass)RecognizeAlone(cls);

			// The hyphen in the package name and the space in the class name each become an
			// underscore, and the path is joined to the class name with a dot.
			Assert.Equal("my_agents", pattern.GetPackagePath());
			Assert.Equal("my_agents.Big_Buyer", pattern.GetFullyQualifiedName());
		}

		[Fact]
		public void TheFirstDefinitionToRecognizeAnElementWins()
		{
			UMLClass fragment = new UMLClass(new UMLProject("P"), "Fragment") { StereotypeName = "behavior fragment" };
			PatternRecognitor recognitor = new PatternRecognitor();
			// AgentPatternDefinition is registered first, so it claims the "behavior fragment"
			// class, which therefore comes out as JadeAgent and not JadeBehaviorFragment.
			recognitor.AddPatternDefinition(new AgentPatternDefinition(recognitor));
			recognitor.AddPatternDefinition(new JadePatternDefinition(recognitor));
			recognitor.Recognize(fragment);
			// A null element must be skipped without throwing and without adding a pattern, which
			// the Single and Null checks below confirm.
			recognitor.Recognize(null);

			Assert.Equal("JadeAgent", ((PSMBase)recognitor.GetPatternByRepresentative(fragment)).GetPSMType());
			Assert.Single(recognitor.GetRecognizedPatterns());
			Assert.Null(recognitor.GetPatternByRepresentative(null));
		}
	}
}
