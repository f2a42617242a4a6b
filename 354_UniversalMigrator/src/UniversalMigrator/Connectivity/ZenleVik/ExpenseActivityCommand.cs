/*
 * Adds cost and units after the base activity content. A present null is still passed on, while an
 * absent value adds nothing.
 */
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.ZenleVik;

public record ExpenseActivityCommand : ActivityCommand
{
	public Optional<decimal?> Cost { get; init; }
	public Optional<decimal?> Units { get; init; }

	protected override ExpandoObject GetNextContent()
	{
		ExpandoObject output =
			base.GetNextContent();
		output.McAdd(Cost);
		output.McAdd(Units);
		return output;
	}
}
