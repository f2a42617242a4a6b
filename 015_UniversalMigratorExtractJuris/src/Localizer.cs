using UniversalMigrator.Extract.Juris.Agents;

namespace UniversalMigrator.Extract.Juris;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the agents whose name alone does not say what they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(FinancialAccountAgent)] = "Bank Accounts",
		[typeof(InvoiceAgent)] = "Invoices",
		[typeof(CustomColumnAgent)] = "Matter Custom Fields",
		[typeof(MatterOriginationAgent)] = "Originating Attorneys",
	};
}
