/*
 * Builds the project the host opens: one package of stereotyped classes tied by associations,
 * realizations, a dependency and a hosting attribute, plus two objects exchanging two stimuli;
 * unkept elements still join the model, as constructors register with their owners.
 */
using StarUML;

namespace StarUMLHost
{
	/// <summary>
	/// A small AML model: two agents, a behavior fragment, a played entity role, services the
	/// agents provide and use, an execution environment hosting an agent, and an
	/// interaction between objects of the two agents.
	/// </summary>
	public static class ExampleModel
	{
		public static UMLProject Build()
		{
			UMLProject project = new UMLProject("AgentShop");
			UMLPackage agents = new UMLPackage(project, "Agents");

			UMLClass buyer = new UMLClass(agents, "Buyer") { StereotypeName = "agent" };
			new UMLAttribute(buyer, "budget") { TypeExpression = "int", Visibility = UMLVisibilityKind.vkPrivate };
			UMLOperation buy = new UMLOperation(buyer, "buy");
			new UMLParameter(buy, "result") { TypeExpression = "boolean", DirectionKind = UMLParameterDirectionKind.pdkReturn };

			UMLClass seller = new UMLClass(agents, "Seller") { StereotypeName = "agent" };
			new UMLAttribute(seller, "stock") { TypeExpression = "int" };
			new UMLOperation(seller, "sell");

			UMLClass bidding = new UMLClass(agents, "Bidding") { StereotypeName = "behavior fragment" };
			UMLClass trader = new UMLClass(agents, "Trader") { StereotypeName = "entity role" };
			new UMLOperation(trader, "negotiate");
			UMLClass payment = new UMLClass(agents, "Payment") { StereotypeName = "service specification" };
			UMLClass delivery = new UMLClass(agents, "Delivery") { StereotypeName = "service specification" };

			new UMLAssociation(agents, "bids", buyer, bidding);
			new UMLAssociation(agents, "plays", buyer, trader) { StereotypeName = "play" };
			new UMLRealization(agents, seller, payment) { StereotypeName = "provides" };
			new UMLDependency(agents, buyer, payment) { StereotypeName = "uses" };
			new UMLRealization(agents, buyer, delivery) { StereotypeName = "provides" };

			UMLNode platform = new UMLNode(agents, "Platform") { StereotypeName = "agent execution environment" };
			new UMLAttribute(platform, "buyerAgent") { Type_ = buyer, StereotypeName = "hosting" };

			UMLClass market = new UMLClass(agents, "Market");
			UMLCollaborationInstanceSet trade = new UMLCollaborationInstanceSet(market, "Trade");
			UMLObject buyerObject = new UMLObject(trade, "buyer", buyer);
			UMLObject sellerObject = new UMLObject(trade, "seller", seller);
			UMLInteractionInstanceSet purchase = new UMLInteractionInstanceSet(trade, "Purchase");
			new UMLStimulus(purchase, "cfp", buyerObject, sellerObject);
			new UMLStimulus(purchase, "propose", sellerObject, buyerObject);

			UMLDiagramView diagram = new UMLDiagramView();
			new UMLView(buyer, diagram, diagram);

			return project;
		}
	}
}
