namespace UniversalMigrator.Extract.CaseAdvantage.Agents;

using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using Legacy = UniversalMigrator.Extract.CaseAdvantage.Legacy;
using Include = UniversalMigrator.Agents.Include_Any;

#pragma warning disable CS0162
#pragma warning disable CS0219
#pragma warning disable CS1998

/// <summary>
/// Converts each legacy miscellaneous expense into at most one expense activity frame tied to its
/// matter and the placeholder invoice.
/// </summary>
internal class ExpenseActivityAgent_Misc : Agent<Legacy.ExpenseActivity_Misc, Include>
{
	public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }

	/// <summary>
	/// Converts a <see cref="Legacy.ExpenseActivity_Misc"/> instance into a <see cref="ExpenseActivityPacket"/> frame.
	/// </summary>
	/// <param name="Input">The ExpenseActivity.Misc to convert.</param>
	/// <param name="InputContext">Contextual information for the conversion process.</param>
	/// <returns>A <see cref="ExpenseActivityPacket"/> representing the input.</returns>
	/// <seealso cref="UniversalMigrator.Storage.ExpenseActivityPacket" />
	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.ExpenseActivity_Misc Input, QueryExtractorInputContext InputContext)
	{
		// Primary :: Use the ID of the legacy "ExpenseActivity.Misc" instance
		var ExpenseActivityIdPacketPrimary = GetExpenseActivityId_Misc(Input.Id);

		// When expense import is off, the record produces no output at all.
		if (Include_ExpenseActivity.IsEnabled())
		{
			// Unlike the medical agent, the date comes from the creation time rather than a
			// service date, and the amount serves as both total and unit rate with a count of one.
			yield return new Frame<ExpenseActivityPacket>()
				{
					Original =
					{
						Id = ExpenseActivityIdPacketPrimary,
						Kind = ExpenseActivityPacketKind.Misc,
						Description = Input.Description,
						Date = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
						Total = { Override = Input.Amount },
						Unit = { Rate = Input.Amount, Count = 1 },
						Parent = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket),
						ArInvoice = { Id = UnknownInvoiceId },
					},
				}
				.Create();
		}
	}
}
