using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PerfectLaw.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

/// <summary>
/// Turns each UnbilledExpenseActivity row into expense activity output through the shared conversion, gated by the
/// unbilled-expense switch.
/// </summary>
internal class UnbilledExpenseActivityAgent : Agent<UnbilledExpenseActivity, Include_Any>
{
	public required Include_ExpenseActivity_Unbilled Include_ExpenseActivity_Unbilled { protected get; init; }
	public required Include_ActivityTagRelatedExpenseActivity Include_ActivityTagRelatedExpenseActivity { protected get; init; }
	public required ExpenseActivityTemplateCache TemplateCache { protected get; init; }

	protected override IAsyncEnumerable<object> ConvertItemAsync(UnbilledExpenseActivity Input, QueryExtractorInputContext InputContext)
		=> ConvertItemsAsync(Input, null, Include_ExpenseActivity_Unbilled, Include_ActivityTagRelatedExpenseActivity, TemplateCache);
}
