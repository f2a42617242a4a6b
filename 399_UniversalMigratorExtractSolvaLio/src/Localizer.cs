using UniversalMigrator.Extract.SolvaLio.Agents;

namespace UniversalMigrator.Extract.SolvaLio;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the agents whose name alone does not say what they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(RateClassDefaultRateAgent)] = "Default Rates",
		[typeof(InvoiceAgent)] = "Invoices",
	};
}
